/*
 * Carries the email and date of birth for a registration request. The UserDob setter keeps only
 * values that parse as yyyy-MM-dd in the invariant culture.
 */
using System;

namespace IxlaRia
{
    public struct DrateDorRegistrationData
    {
        private string userDob;
    
        public string UserEmail;
        public string UserDob
        {
            get
            {
                return userDob;
            }
            set
            {
                System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
                string format = "yyyy-MM-dd";
                try
                {
                    DateTime dob = DateTime.ParseExact(value, format, provider);
                    userDob = value;
                }
                catch (FormatException)
                {
                    // Example: "2001-02-30" or "01/02/2001" throw FormatException and store this
                    // fallback. A valid value is stored exactly as given.
                    userDob = "1970-01-01";
                }
            }
        }
    }
}
