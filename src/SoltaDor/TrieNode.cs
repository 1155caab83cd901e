/*
 * A trie node holds its children in a dictionary keyed by a single character, plus an End flag
 * marking that the path from the root to this node spells a complete stored word.
 */
using System.Collections.Generic;

namespace SoltaDor
{
    public class TrieNode
    {
        bool _end;
        Dictionary<char, TrieNode> _values;

        public TrieNode()
        {
            _values = new Dictionary<char, TrieNode>();
        }
        
        public bool End
        {
            get
            {
                return _end;
            }
            set
            {
                _end = value;
            }
        }

        public bool TryGetValue(char key, out SoltaDor.TrieNode node)
        {
            return _values.TryGetValue(key, out node);
        }

        /// <summary>
        /// Returns the existing child for c or creates it, so adding the same word twice builds no
        /// duplicate nodes.
        /// </summary>
        public TrieNode AddChild(char c)
        {
            TrieNode nextNode;
            if (!_values.TryGetValue(c, out nextNode))
            {
                nextNode = new TrieNode();
                _values[c] = nextNode;
            }
            return nextNode;
        }
    }
}
