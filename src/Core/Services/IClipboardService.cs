/*
 * Clipboard access by format string: store a WPF IDataObject, check for, read or clear data.
 */
using System.Windows;

namespace SimpleBackup.Core.Services
{
    public interface IClipboardService
    {
        void SetDataObject(IDataObject dataObject);

        T GetData<T>(string format);

        bool DoesClipboardDataContain(string format);

        void ClearClipbord();
    }
}
