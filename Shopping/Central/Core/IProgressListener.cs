/*
 * Receives progress as a minimum and maximum range, a current value and a status text.
 */
namespace Shopping.Central.Core
{
    public interface IProgressListener
    {
        void MinimumAndMaximumUpdated(int minimum, int maximum);
        void ValueUpdated(int value);
        void TextUpdated(string text);
        void SetSink(ShoppingSink sink);
    }
}
