using System;
using System.Collections.Generic;
using System.Drawing;
using RenneVo.SCARCommon;

namespace RenneVo.TesseractWrapper.Managed
{
    /// <summary>
    /// Word blocks keyed by their position (start index and length) in the recognized text.
    /// Blocks is the live array, so edits to its elements stay in the dictionary.
    /// </summary>
    public class BlockDictionary
    {
        private readonly List<WordPosition> _keys = new List<WordPosition>();
        private WordBlock[] _blocks = new WordBlock[0];

        public WordBlock[] Blocks
        {
            get { return _blocks; }
        }

        public void AddBlock(WordPosition key, WordBlock block)
        {
            _keys.Add(key);
            Array.Resize(ref _blocks, _blocks.Length + 1);
            _blocks[_blocks.Length - 1] = block;
        }

        public Rectangle[] GetAllWordsLocation()
        {
            var result = new Rectangle[_blocks.Length];
            for (int i = 0; i < _blocks.Length; i++)
                result[i] = ToRectangle(_blocks[i].Location);
            return result;
        }

        /// <summary>
        /// Union of count words starting with the word that begins at startIndex; empty when no
        /// word begins there.
        /// </summary>
        public Rectangle GetWordLocation(int startIndex, int count)
        {
            int first = _keys.FindIndex(k => k.Index == startIndex);
            if (first < 0)
                return Rectangle.Empty;
            Rectangle result = ToRectangle(_blocks[first].Location);
            for (int i = first + 1; i < first + count && i < _blocks.Length; i++)
                result = Rectangle.Union(result, ToRectangle(_blocks[i].Location));
            return result;
        }

        private static Rectangle ToRectangle(RECT rect)
        {
            return new Rectangle(rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
        }
    }
}
