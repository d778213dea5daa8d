using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Device;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ALNEVEX.Tests
{
    /// <summary>
    /// The app freshly installed on the phone (an empty private folder), started through the
    /// phone's launcher; Output holds the lines the phone printed.
    /// </summary>
    public sealed class DeviceApp
    {
        private readonly StringWriter _output = new StringWriter();

        public DeviceApp(string home = null)
        {
            // The app started before may still be at work in its own private folder.
            Phone.Settle();
            Home = home ?? Path.Combine(Path.GetTempPath(), "alnevex-" + Guid.NewGuid());
            Environment.SetEnvironmentVariable("HOME", Home);
            Console.SetOut(_output);
            Phone = Phone.Start();
            Screen = Phone.Screen();
        }

        public string Home { get; }
        public Phone Phone { get; }
        public string Screen { get; private set; }
        public string Output => _output.ToString();

        /// <summary>
        /// Runs the commands in turn and keeps the screen after the last one.
        /// </summary>
        public string Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                Screen = Phone.Do(command);
            }
            return Screen;
        }

        /// <summary>
        /// The number the screen gives the first element whose line contains the text.
        /// </summary>
        public int Number(string text)
        {
            foreach (var line in Screen.Split('\n'))
            {
                if (line.StartsWith("[") && line.Contains(text))
                {
                    return int.Parse(line.Substring(1, line.IndexOf(']') - 1));
                }
            }
            throw new Xunit.Sdk.XunitException($"no element with '{text}' on the screen:\n{Screen}");
        }

        /// <summary>
        /// Taps the first element whose line contains the text.
        /// </summary>
        public string Tap(string text) => Do("tap " + Number(text));

        /// <summary>
        /// Runs the action with the network out of reach, as on a phone without a connection.
        /// </summary>
        public static void Offline(Action action)
        {
            var proxy = HttpClient.DefaultProxy;
            HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
            try
            {
                action();
            }
            finally
            {
                HttpClient.DefaultProxy = proxy;
            }
        }

        /// <summary>
        /// The binding context of the page on top of the screen.
        /// </summary>
        public static T ShownViewModel<T>() => (T)Xamarin.Forms.Platform.Android.FormsApplicationActivity.ShownPages().Last().BindingContext;

        public static T Wait<T>(Task<T> task)
        {
            Assert.True(task.Wait(TimeSpan.FromSeconds(20)));
            return task.Result;
        }
    }
}
