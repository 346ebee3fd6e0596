// Stand-in for Windows Mobile's Microsoft.WindowsMobile.Status.SystemState: this machine is no phone.
// Each property is a file named after it in the folder PhoneState beside the exe, read twice a second;
// a changed content raises Changed with the new value (a number as int, other text as string, no file as null).
using System;
using System.IO;
using System.Threading;

namespace Microsoft.WindowsMobile.Status
{
    public class SystemState : IDisposable
    {
        private string path;
        private object currentValue;
        private Timer timer;

        public event ChangeEventHandler Changed;

        public SystemState(SystemProperty property, bool trackChanges)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PhoneState");
            Directory.CreateDirectory(folder);
            path = Path.Combine(folder, property.ToString());
            currentValue = Read();
            if (trackChanges)
                timer = new Timer(Poll, null, 500, 500);
        }

        private object Read()
        {
            if (!File.Exists(path))
                return null;
            string text = File.ReadAllText(path).Trim();
            int number;
            if (int.TryParse(text, out number))
                return number;
            return text;
        }

        private void Poll(object state)
        {
            object value = Read();
            if (Equals(value, currentValue))
                return;
            currentValue = value;
            ChangeEventHandler handler = Changed;
            if (handler != null)
                handler(this, new ChangeEventArgs(value));
        }

        public void Dispose()
        {
            if (timer != null)
                timer.Dispose();
            timer = null;
        }
    }
}
