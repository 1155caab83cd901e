/*
 * Provides one shared sensitive-word filter: the first access to Inst builds a TrieFilter loaded
 * from ConfSensitiveWord.array, and every method delegates to it.
 */
using System.Collections.Generic;

namespace SoltaDor
{
    public class WordsFilter
    {
        //本地单例存储
        private static WordsFilter m_instance;
        public static WordsFilter Inst
        {
            get
            {
                if(m_instance == null)
                {
                    m_instance = new WordsFilter();
                }
                return m_instance;
            }
        }


        //定义前缀树
        TrieFilter _trieFilter;

        // 构造函数
        private WordsFilter()
        {
            // The field is always null at this point, so the trie is built exactly once, when the
            // singleton is created.
            if (_trieFilter == null)
            {
                _trieFilter = new TrieFilter();
                _trieFilter.Init(ConfSensitiveWord.array);
            }
        }

        // 判断是否含有非法字符
        public bool HasBadWord(string text)
        {
            if (_trieFilter == null)
            {
                return false;
            }
            return _trieFilter.HasBadWord(text);
        }

        // 替换非法字符
        public string ReplaceAllBadWord(string text,char mask = '*')
        {
            if (_trieFilter != null)
            {
                // The first pass masks words found contiguously in the raw text; the second scans
                // only Chinese characters, so words broken up by other characters are also masked,
                // while the first pass's non-Chinese mask is set aside and restored.
                text = _trieFilter.ReplaceAllBadWord(text, false, mask);
                text = _trieFilter.ReplaceAllBadWord(text, true, mask);
            }
            return text;
        }

        // 获取所有的非法字符
        public System.Collections.Generic.List<string> GetAllBadWord(string text)
        {
            if (_trieFilter != null)
            {
                return _trieFilter.FindAllBadWord(text);
            }
            return null;
        }
        /// <summary>
        /// Words added here extend the shared trie and affect every later call through Inst.
        /// </summary>
        public void AddendWord(string newWord)
        {
            _trieFilter.AddBadWord(newWord);
        }

        public void AddendWordByList(List<string> wordList)
        {
            for(int i = 0; i < wordList.Count; i++)
            {
                _trieFilter.AddBadWord(wordList[i]);
            }
        }
    }
}
