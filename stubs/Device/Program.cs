// The phone as a console program: starts the app, prints the screen, then takes one command a
// line from standard input (see Phone.Do) until "quit" or the input ends, and leaves the app.
using System;

namespace Device
{
    public static class Program
    {
        public static void Main()
        {
            var phone = Phone.Start();
            Console.WriteLine(phone.Screen());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                Console.WriteLine(phone.Do(line));
            }
            phone.Do("quit");
        }
    }
}
