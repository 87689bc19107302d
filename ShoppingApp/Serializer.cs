/*
 * Reads back what a selection element's Copy put on the clipboard. It runs on every idle pass, so
 * it never throws: anything missing or unreadable counts as nothing on the clipboard.
 */
using System;
using System.Windows.Forms;
using Shopping.Central.Core;

namespace ShoppingApp
{
    public static class Serializer
    {
        public static bool DataOnClipboard
        {
            get { return DeserializeFromClipboard() != null; }
        }

        public static SelectionElement DeserializeFromClipboard()
        {
            try
            {
                return Clipboard.GetData(SelectionElement.CLIPBOARD_FORMAT) as SelectionElement;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
