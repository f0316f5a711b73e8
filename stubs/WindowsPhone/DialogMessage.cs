// Stand-in for MVVM Light's DialogMessage, which exists only in its WPF and Silverlight builds: a message
// asking the page to show a message box, with the callback that gets the user's answer.
using System;
using System.Windows;

namespace GalaSoft.MvvmLight.Messaging
{
    public class DialogMessage
    {
        public DialogMessage(string content, Action<MessageBoxResult> callback)
        {
            Content = content;
            Callback = callback;
            Button = MessageBoxButton.OK;
        }

        public string Content { get; private set; }
        public string Caption { get; set; }
        public MessageBoxButton Button { get; set; }
        public Action<MessageBoxResult> Callback { get; private set; }
    }
}
