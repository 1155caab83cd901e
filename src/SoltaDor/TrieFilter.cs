/*
 * Detects, lists and masks sensitive words in text using a character trie whose root is this
 * object itself. Words are loaded by walking or extending the trie one character at a time and
 * flagging the node reached by the last character. Each query starts a fresh walk from the root at
 * every text position and follows children only while they match, so the work per position is
 * bounded by the longest stored word. The masking method can optionally scan only Chinese
 * characters, setting the others aside with their original positions and putting them back
 * afterwards.
 */
using System.Collections.Generic;

namespace SoltaDor
{
    // 需要实现的功能
    // 0、创建前系树  
    // 1、判断是否含有非法字符
    // 2、替换敏感词  
    // 3、获取所有的非法字符
    // 4、动态增加非法字符
    // 5、替换敏感词时，能否忽略中间的空格等辅助字符
    // 6、定制化替换的字符，这样的好处就是可以做到不同语言对应不同的敏感词

    public class TrieFilter:TrieNode
    {
        /// <summary>
        /// Records a character removed from the text together with its index in the original
        /// string, so it can be reinserted after masking.
        /// </summary>
        private struct CharSign
        {
            private int _pos;
            private char _charValue;
            public CharSign(int pos,char charValue)
            {
                _pos = pos;
                _charValue = charValue;
            }

            public int Pos
            {
                get { return _pos; }
                set { _pos = value; }
            }

            public char CharValue
            {
                get { return _charValue; }
                set { _charValue = value; }
            }
        }

        public TrieFilter()
        {

        }

        // 初始化
        public void Init(List<ConfSensitiveWord> badWords)
        {
            // Entries whose word is null or empty are skipped, so no empty key reaches AddBadWord.
            for (int i = 0; i < badWords.Count; i++)
            {
                string word = badWords[i].word;
                if (!string.IsNullOrEmpty(word))
                {
                    this.AddBadWord(word);
                }
            }
        }

        // 添加一个非法字符
        public void AddBadWord(string key)
        {
            // Words sharing a prefix share nodes; adding ab and then abc reuses the a and b nodes,
            // adds only c, and leaves both b and c flagged as word ends.
            TrieNode node = this;
            for (int i = 0; i < key.Length; i++)
            {
                char key_index = key[i];
                node = node.AddChild(key_index);
            }
            node.End = true;
        }

        /// <summary>
        /// 查找字符是否合法
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public bool HasBadWord(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            // Returns as soon as any walk reaches a flagged node, so scanning stops at the first
            // match instead of covering the rest of the text.
            for (int i = 0; i < text.Length; i++)
            {
                int j = i;
                TrieNode node = this;
                while (node.TryGetValue(text[j], out node))
                {
                    if (node.End)
                    {
                        return true;
                    }
                    // Ending the walk when j reaches the text length keeps a prefix that runs to
                    // the end of the text from indexing past it.
                    if (text.Length == ++j)
                    {
                        break;
                    }
                }
            }
            return false;
        }

        // 替换所有的非法字符
        public string ReplaceAllBadWord(string text,bool ignoreChar = false,char mask = '*')
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            string temp_text = text;
            List<CharSign> charSignList = new List<CharSign>();
            // With ignoreChar set, only Chinese characters form the scanned string, so a stored
            // word whose characters are separated by spaces, letters or punctuation becomes
            // contiguous and can match.
            if (ignoreChar)
            {
                temp_text = string.Empty;
                for (int i = 0; i < text.Length; i++)
                {
                    char oneChar = text[i];
                    if(!IsChinese(oneChar))
                    {
                        charSignList.Add(new CharSign(i,oneChar));
                    }
                    else
                    {
                        temp_text += oneChar;
                    }
                }
            }

            // This is only empty when ignoreChar removed every character; there is then nothing to
            // scan and the input is returned unchanged.
            if (temp_text == string.Empty)
            { 
                return text; 
            }

            // The char array is created on the first match only, so a text with no matches is
            // returned without copying.
            char[] oldArray = null;
            for (int i = 0; i < temp_text.Length; i++)
            {
                int j = i;
                TrieNode node = this;
                while (node.TryGetValue(temp_text[j], out node))
                {
                    if (node.End)
                    {
                        if (oldArray == null)
                        {
                            oldArray = temp_text.ToCharArray();
                        }
                        // Masks the whole span from start i through the current end j, then moves
                        // i to j so the outer loop resumes after the masked word.
                        for (int k = i; k <= j; k++)
                        {
                            oldArray[k] = mask;
                        }
                        i = j;
                    }
                    if (temp_text.Length == ++j)
                    {
                        break;
                    }
                }
            }

            string resultString = oldArray == null ? temp_text : (new string(oldArray));
            // Reinserting in ascending original order restores positions: for aXbY where X and Y
            // are masked Chinese characters, the stripped result ** becomes a** after inserting a
            // at 0, then a*b* after inserting b at 2.
            if (ignoreChar)
            {
                for(int i = 0; i < charSignList.Count; i++)
                {
                    CharSign oneCharSign = charSignList[i];
                    resultString = resultString.Insert(oneCharSign.Pos, oneCharSign.CharValue.ToString());
                }
            }

            return resultString;
        }

        // 查找所有的非法字符
        public List<string> FindAllBadWord(string text)
        {
            List<string> resultList = new List<string>();

            // Every word end on every walk is added, so overlapping and nested matches are all
            // reported; with words ab and abc, the text abc yields both ab and abc.
            for (int i = 0; i < text.Length; i++)
            {
                int j = i;
                TrieNode node = this;
                while (node.TryGetValue(text[j], out node))
                {   
                    if(node.End)
                    {
                        resultList.Add(text.Substring(i, j - i + 1));
                    }
                    if (text.Length == ++j)
                    {
                        break;
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// 检测是否是汉字
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private bool IsChinese(char c)
        {
            if (c >= 0x4e00 && c <= 0x9fbb)
            {
                return true;
            }
            return false;
        }
    }
}
