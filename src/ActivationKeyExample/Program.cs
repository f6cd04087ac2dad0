using BCrypt.Net;
using System;
using System.Linq;
using System.Text;

namespace ActivationKeyExample
{
    class Program
    {
        static void Main(string[] args)
        {
            string[] mfa = {"ESKOWC"};
            string activationkey = Hash_Create("CCAutomation", "91621", mfa, 120);
            Console.WriteLine(activationkey);
        }

        /*
         * Create a hash out of string PRODUCT + string SERIALNO + string[] MFA + time increment (when a time window is given)
         * PRODUCT = 'CCAutomation'
         * SERIALNO = '91621'
         * MFA = "ESKOWC"
         */
        private static string Hash_Create(string product, string serialNo, string[] mfa, int timeWindow=0)
        {
            string timeIncrement = "";
            // A window of zero or less leaves the key untimed and avoids dividing by zero.
            if (timeWindow > 0)
            {
                double currentTimeIncrement = Hash_CalcTimeIncrement(timeWindow);
                timeIncrement = Convert.ToString(currentTimeIncrement);
            }

            string comboDetails = string.Join("", mfa);

            string saltInput = product + serialNo + comboDetails + timeIncrement;

            // HashPassword adds a fresh random salt on each call, so the same input gives a
            // different key every run; check keys with BCrypt.Verify, not string equality.
            string retVal1 = BCrypt.Net.BCrypt.HashPassword(saltInput, 5);
            byte[] retVal2 = Encoding.UTF8.GetBytes(retVal1);
            return Convert.ToBase64String(retVal2);
        }

        private static double Hash_CalcTimeIncrement(int timeWindow)
        {
            DateTime originDate = new DateTime(2019, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime curDate = DateTime.UtcNow;
            double secDiff = (curDate - originDate).TotalSeconds;
            // With a 120-second window, 250 seconds past the origin gives 2; the value steps once
            // per window.
            double currentTimeIncrement = Math.Floor(secDiff / timeWindow);
            return currentTimeIncrement;
        }
    }
}
