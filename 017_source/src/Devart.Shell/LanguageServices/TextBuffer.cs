namespace Devart.Shell.Internal
{
    using QWhale.Syntax;
    using System;
    using Devart.Shell.Core.Collections;

    internal class StringItem : IStringItem
    {
        /// <summary>
        /// Static, so every StringItem shares this one buffer, and GetTextData resizes and zeroes
        /// it for whichever item calls.
        /// </summary>
        private static short[] TextData;

        private StringListEx FStringList;
        private int VirtualY;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:StringItem"/> class.
        /// </summary>
        /// <param name="stringList">The string list.</param>
        /// <param name="virtualY">The virtual Y position.</param>
        public StringItem(StringListEx stringList, int virtualY)
        {
            FStringList = stringList;
            SetVirtualY(virtualY);
        }

        /// <summary>
        /// Gets the virtual Y position of the <see cref="T:StringItem"/>.
        /// </summary>
        public int GetVirtualY()
        {
            return VirtualY;
        }

        /// <summary>
        /// Internal, so only code in this assembly can move an item to another line.
        /// </summary>
        internal void SetVirtualY(int value)
        {
            VirtualY = value;
        }

        /// <summary>
        /// Registers a syntax highlighting instruction for the item.
        /// </summary>
        /// <param name="textData">The syntax highlighting data.</param>
        /// <param name="x">The start column.</param>
        /// <param name="length">The length of the text span.</param>
        /// <param name="style">The highlighting style.</param>
        public static void SetTextStyle(ref short[] textData, int x, int length, TextStyle style)
        {
        }

        /// <summary>
        /// Unregisters a syntax highlighting instruction.
        /// </summary>
        /// <param name="textData">The syntax highlighting data.</param>
        /// <param name="x">The start column.</param>
        /// <param name="length">The length of the text span.</param>
        /// <param name="style">The highlighting style to unregister.</param>
        public static void ClearTextStyle(ref short[] textData, int x, int length, TextStyle style)
        {
        }

        /// <summary>
        /// Gets all registered syntax highlighting instructions for a string.
        /// </summary>
        /// <param name="syntaxDescription">The string to examine.</param>
        /// <returns>All registered syntax highlighting instructions for the string.</returns>
        public static string[] GetSyntaxDescription(string syntaxDescription)
        {
            return new string[0];
        }

        /// <inheritdoc />
        public virtual void SetTextStyle(int offset, int length, TextStyle style)
        {
            SetTextStyle(ref TextData, offset, length, style);
        }

        /// <inheritdoc />
        public virtual void ClearTextStyle(int offset, int length, TextStyle style)
        {
            ClearTextStyle(ref TextData, offset, length, style);
        }

        /// <inheritdoc />
        public virtual TextStyle TextStyleAt(int offset)
        {
            return 0;
        }

        /// <inheritdoc />
        public virtual string String
        {
            get
            {
                // The text is read from the owning list at VirtualY each time, so changing
                // VirtualY points the item at a different line.
                return FStringList[GetVirtualY()];
            }
            set
            {
                // A null assignment is ignored and the stored line stays as it was.
                if (value != null)
                    FStringList[GetVirtualY()] = value;
            }
        }

        /// <inheritdoc />
        public short GetTextDataItem(int index)
        {
            return 1;
        }

        /// <inheritdoc />
        public int GetLength()
        {
            return String.Length;
        }

        /// <inheritdoc />
        public short[] GetTextData()
        {
            // Starts at one element so that even an empty line gets a non-null array.
            if (TextData == null)
                TextData = new short[1];
            // The buffer only grows, never shrinks: after a 40-character line, a 10-character line
            // gets the same 40-element array, so callers must bound reads by GetLength.
            if (TextData.Length < String.Length)
                TextData = new short[String.Length];
            // Zeroed on every call so nothing written for an earlier line or another item carries
            // over.
            Array.Clear(TextData, 0, TextData.Length);
            return TextData;
        }

        /// <inheritdoc />
        public void SetTextData(short[] textData)
        {
        }

        /// <inheritdoc />
        public virtual ItemState State
        {
            get { return ItemState.Undefined; }
            set
            {
            }
        }

        /// <inheritdoc />
        public virtual int LexState
        {
            get { return 0; }
            set
            {
            }
        }

        /// <inheritdoc />
        public virtual int PrevLexState
        {
            get { return 0; }
            set
            {
            }
        }
    }
}
