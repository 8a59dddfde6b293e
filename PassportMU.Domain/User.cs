/*
 * Application user with login data, display fields and their own internet settings.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class User
    {
        /// <summary>
        /// FIO and Post start empty and InetSettings is created, so ToString and proxy setup find
        /// no nulls in them.
        /// </summary>
        public User()
        {
            InetSettings = new InternetSettings();
            this.FIO = "";
            this.Post = "";
        }

        public Guid ID { get; set; }
        public string FIO { get; set; }
        public string Post { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string PasswordNew { get; set; }
        public string PasswordNewConfirm { get; set; }

        /// <summary>
        /// Login "admin" with an empty FIO gives "admin ()".
        /// </summary>
        public override string ToString()
        {
            return this.Login + " (" + this.FIO + ")";
        }

        public int ArmMode { get; set; }

        public InternetSettings InetSettings { get; set; }
    }
}
