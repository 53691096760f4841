/*
 * Keeps an editor's lines in an inner list and builds the editor's line items on top of it.
 * CustomTextSource creates CustomTextStrings for its source. Most of those line items point to an
 * inner-list line by index and do not hold their own text. Loading from text or from a file first
 * fills the inner list and then rebuilds the item list over it. SetTextAndData wraps the reload in
 * update calls on both the line store and the source.
 */
namespace Devart.Shell.Internal
{
    using System.ComponentModel;
    using System.IO;
    using System.Text;
    using Devart.Shell.LanguageService;
    using QWhale.Editor.TextSource;
    using QWhale.Syntax;

    internal class CustomTextSource : Devart.Shell.LanguageService.CustomTextSource
    {
        public override ITextStrings CreateTextStrings(ITextSource source)
        {
            return new CustomTextStrings(source);
        }
    }

    internal class CustomTextStrings : Devart.Shell.LanguageService.CustomTextStrings
    {
        public CustomTextStrings(ITextSource source) : base(source)
        {
        }

        /// <inheritdoc />
        public override string Text
        {
            // Reads come straight from the inner list, while writes go through the base setter.
            get { return innerList.Text; }
            set { base.Text = value; }
        }

        public override void SetTextAndData(string text, string textData)
        {
            // Every call on Source is guarded, so a line store without a source still reloads. The
            // source's BeginUpdate is paired with IUpdate.EndUpdate in the finally block.
            if (Source != null)
                ((ITextNotify)Source).BeginUpdate(UpdateReason.TextUpdate);
            BeginUpdate();
            try
            {
                DoLoadByText(text);
                // After a reload the caret goes to the start and CountChanged is added to the
                // source's notify state, keeping any flags already set.
                if (Source != null)
                {
                    ((INavigate)(Source)).MoveTo(0, 0);
                    ((ITextNotify)Source).State = ((ITextNotify)Source).State | NotifyState.CountChanged;
                }
                Changed(0, int.MaxValue);
            }
            finally
            {
                // Updates close in the reverse order they were opened: the line store first, then
                // the source.
                EndUpdate();
                if (Source != null)
                    ((QWhale.Common.IUpdate)Source).EndUpdate();
            }
        }

        /// <summary>
        /// Shifts the virtual Y of every item from index to the end by delta. For example, index 3
        /// with delta 2 moves items 3, 4 and so on down by two.
        /// </summary>
        protected override void SyncList(int index, int delta)
        {
            for (int i = index; i < Count; i++)
            {
                StringItem item = (StringItem)list[i];
                item.SetVirtualY(item.GetVirtualY() + delta);
            }
        }

        /// <summary>
        /// Null or empty text just leaves the list cleared. For other text, list[0] is written
        /// without being added, so Clear must leave one item in place. That item gets the first
        /// line as a plain string, and each later line becomes an item bound to the inner list by
        /// index.
        /// </summary>
        private void DoLoadByText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                Clear();
                return;
            }
            Clear();
            innerList.LoadStream(new StringReader(text));
            list[0].String = innerList[0];
            for (int i = 1; i < innerList.Count; i++)
                list.Add(new StringItem(innerList, i));
        }

        public override IStringItem CreateStringItem(string s)
        {
            if (int.TryParse(s, out int i))
                return new StringItem(innerList, i);
            return new QWhale.Editor.TextSource.StringItem(s);
        }

        public override bool LoadFile(string s, Encoding value)
        {
            BeginUpdate();
            try
            {
                // If the inner load throws, the item list is left as it was and false is returned.
                // Unlike DoLoadByText, every line here, including the first, becomes an
                // index-bound item.
                innerList.LoadFile(s);
                list.Clear();
                for (int i = 0; i < innerList.Count; i++)
                {
                    list.Add(new StringItem(innerList, i));
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
