/*
 * Receives a sink and a parameterless notice that the file changed.
 */
using Shopping.Structures;


namespace Shopping.Central.Core
{
    public interface IFileStatusListener
    {
        void SetSink(ShoppingSink s);
        void FileChanged();
    }
}
