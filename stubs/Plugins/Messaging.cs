// Stand-in for Plugin.Messaging: the mail composer prints "[mail] ADDRESS", the phone dialer
// prints "[phone] NUMBER".
using System;

namespace Plugin.Messaging
{
    public interface IEmailTask
    {
        bool CanSendEmail { get; }
        void SendEmail(string to, string subject, string message);
    }

    public interface IPhoneCallTask
    {
        bool CanMakePhoneCall { get; }
        void MakePhoneCall(string number, string name = null);
    }

    public interface IMessaging
    {
        IEmailTask EmailMessenger { get; }
        IPhoneCallTask PhoneDialer { get; }
    }

    public static class CrossMessaging
    {
        public static IMessaging Current { get; } = new Phone();

        private class Phone : IMessaging, IEmailTask, IPhoneCallTask
        {
            public IEmailTask EmailMessenger => this;
            public IPhoneCallTask PhoneDialer => this;
            /// <summary>
            /// Fixed true in this stub. The real plugin reports whether the device can actually
            /// send mail or place a call.
            /// </summary>
            public bool CanSendEmail => true;
            public bool CanMakePhoneCall => true;
            public void SendEmail(string to, string subject, string message) => Console.WriteLine("[mail] " + to);
            public void MakePhoneCall(string number, string name = null) => Console.WriteLine("[phone] " + number);
        }
    }
}
