/*
 * Decides whether the program may run, from either an entered key or a trial period, and stores
 * the resulting expiry date in the registry, encrypted for the current Windows user and named
 * after the assembly GUID. Get turns a 24-character key into fields and an expiry date, and
 * writeKeyToRegistry stores that date. checkActivated creates a trial entry on first run, reads
 * the stored date back through readExpiryDate and publishes the outcome in the static activated
 * and keyStruct fields. KeyStruct is passed by value, so callers must use the returned copy.
 */
using Microsoft.Win32;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace addleds
{
    internal class ClassKey
    {
        // 20 random characters and a special character ('-')
        // used on algorithm, CAN NOT BE CHANGED
        const string keyChars = "MEJYBRFXKHAUPDCZNGLT";

        // used on algorithm, CAN NOT BE CHANGED
        const ulong divider = 103;

        // used on algorithm, CAN NOT BE CHANGED
        const int offsetIndex = 3;

        // used on algorithm, CAN NOT BE CHANGED
        const int keyLenght = 24;

        // used on algorithm, CAN NOT BE CHANGED
        const int reverseValue = 99;

        // used on algorithm, CAN NOT BE CHANGED
        const int value2000 = 2000;

        // used on algorithm, CAN NOT BE CHANGED
        const int dataOffset = 10;

        // separator character, several types
        const string separate = "-";

        // where the entered key is stored in registry
        const string registryPath = @"SOFTWARE\Pridevex";

        // maximum number of days a key may be valid for
        public const int maxDays = 1500;

        // caching the APP id guid from assembly info
        static string currentId = "";

        // default time for evaluation use
        public static TimeSpan sharewareDays = new TimeSpan(1 * 30 + 1, 0, 0, 0);

        // a system date before 15 july 2022 is treated as invalid
        static DateTime minDateTime = new System.DateTime(2022, 07, 15);

        // empty struct on error etc
        static KeyStruct keyStructErrorValue()
        {
            KeyStruct keyStruct;

            keyStruct.keyGeneration = -1;
            keyStruct.remainingDays = -1;
            keyStruct.softwareNumber = -1;
            keyStruct.keyString = "";
            keyStruct.expiryDate = DateTime.MinValue;
            keyStruct.ok = false;
            keyStruct.keyMaxDays = -1;

            return keyStruct;
        }

        // initial values for program start
        public static KeyStruct keyStructInitValue()
        {
            KeyStruct keyStruct;

            keyStruct.keyGeneration = 0;
            keyStruct.remainingDays = 0;
            keyStruct.softwareNumber = 0;
            keyStruct.keyString = "";
            // ok starts true and Get never sets it, so a key that passes every check keeps true,
            // while each failure replaces the whole struct with the error value.
            keyStruct.expiryDate = DateTime.Now;
            keyStruct.ok = true;
            keyStruct.keyMaxDays = 0;

            return keyStruct;
        }

        // get key data from string
        public static KeyStruct Get(KeyStruct keyStruct)
        {
            try
            {
                // Dashes are removed first, so any grouping is accepted as long as exactly 24
                // characters remain.
                keyStruct.keyString = keyStruct.keyString.Replace(separate, "");
                if (keyStruct.keyString.Length != keyLenght)
                    return keyStructErrorValue();

                // The character at index 3 sets the shift subtracted from each other character's
                // position in keyChars; a negative result wraps once by adding the length of
                // keyChars.
                int offset = keyChars.IndexOf(keyStruct.keyString[offsetIndex]);

                StringBuilder valueString = new StringBuilder();
                StringBuilder reminderString = new StringBuilder();

                // The loop visits the 12 even indexes. Each even character adds its shifted
                // position to reminderString; from index 4 on, the following odd character,
                // shifted by a further dataOffset, adds to valueString, while indexes 0 and 2 add
                // 0.
                for (int i = 0; i < keyLenght; i += 2)
                {
                    char charA = keyStruct.keyString[i];
                    int valA = keyChars.IndexOf(charA) - offset;
                    if (valA < 0)
                        valA += keyChars.Length;
                    reminderString.Append(valA);

                    if (i > 2)
                    {
                        charA = keyStruct.keyString[i + 1];
                        valA = keyChars.IndexOf(charA) - offset - dataOffset;
                        if (valA < 0)
                            valA += keyChars.Length;
                    }
                    else
                        valA = 0;

                    valueString.Append(valA);
                }

                // The concatenated digits must divide by 103 with no remainder; a digit string too
                // large for UInt64 throws, and the catch turns that into the error value.
                if (Convert.ToUInt64(reminderString.ToString()) % divider != 0)
                    return keyStructErrorValue();

                // valueString is read by character index, so the fields line up only when every
                // appended value is a single digit; for "001234…" keyGeneration is 12 and
                // softwareNumber is 99 − 34 = 65.
                keyStruct.keyGeneration = getIntValue(valueString[2], valueString[3]);
                keyStruct.softwareNumber = reverseValue - getIntValue(valueString[4], valueString[5]);

                int year = getIntValue(valueString[6], valueString[7]);
                int month = getIntValue(valueString[8], valueString[9]);
                int day = getIntValue(valueString[10], valueString[11]);

                // The year pair counts from 2000; an impossible month or day makes the constructor
                // throw, which also ends in the error value.
                keyStruct.expiryDate = new DateTime(value2000+year, month, day);

                TimeSpan timeRemaining = keyStruct.expiryDate - DateTime.Now;
                int remainingDays = timeRemaining.Days;

                // Days truncates toward zero, so an expiry a few hours past still gives 0 and
                // passes; more than maxDays ahead, or a full day past, fails.
                if (remainingDays > maxDays || remainingDays < 0)
                    keyStruct = keyStructErrorValue();
                else
                {
                    keyStruct.remainingDays = remainingDays;
                    keyStruct = remainingDaysCorrection(keyStruct);
                }

            }
            catch
            {
                keyStruct = keyStructErrorValue();
            }
            return keyStruct;
        }


        /// <summary>
        /// Adds a day whenever any positive time remains, so a partial day counts: 2.5 days ahead
        /// gives Days 2, corrected to 3. An expiry already reached is left unchanged.
        /// </summary>
        private static KeyStruct remainingDaysCorrection(KeyStruct keyStruct0)
        {
            TimeSpan days = keyStruct0.expiryDate - DateTime.Now;
            if (days > new TimeSpan(0, 0, 0, 0))
                keyStruct0.remainingDays++;
            return keyStruct0;
        }

        private static int getIntValue(char char0, char char1)
        {
            return Convert.ToInt32(char0.ToString() + char1.ToString());
        }

        // read encrypted value from registry
        public static KeyStruct readExpiryDate()
        {
            KeyStruct keyStruct0 = keyStructInitValue();
            try
            {
                // CreateSubKey opens the key or creates it. A missing value, one this user cannot
                // decrypt, or text without four dash-separated numbers ends in the catch with the
                // error value.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath);
                byte[] encryptedvalue = (byte[])key.GetValue(getAppId());
                key.Close();

                byte[] decryptedvalue = ProtectedData.Unprotect(encryptedvalue, null, DataProtectionScope.CurrentUser);

                // The plaintext is the UTF-16 text built by writeExpiryDate: year, month, day and
                // the allowed maximum of days, joined by dashes.
                string rawValue = Encoding.Unicode.GetString(decryptedvalue);
                string[] rawValueArray = rawValue.Split("-"[0]);

                int year = Convert.ToInt32(rawValueArray[0]);
                int month = Convert.ToInt32(rawValueArray[1]);
                int day = Convert.ToInt32(rawValueArray[2]);

                keyStruct0.expiryDate = new DateTime(year, month, day);
                keyStruct0.remainingDays = (keyStruct0.expiryDate - DateTime.Now).Days;
                keyStruct0.keyMaxDays = Convert.ToInt32(rawValueArray[3]);

                // The error value still passes through the correction, which leaves it at -1
                // because its expiry is DateTime.MinValue.
                if (keyStruct0.remainingDays < 0)
                    keyStruct0 = keyStructErrorValue();

                keyStruct0 = remainingDaysCorrection(keyStruct0);
            }
            catch
            {
                keyStruct0 = keyStructErrorValue();
            }

            return keyStruct0;
        }

        // with a key string, fill-up the key structure
        // write to registry
        public static bool writeKeyToRegistry(string key)
        {
            KeyStruct keyStruct0 = keyStructInitValue();
            keyStruct0.keyString = key;
            // On success the date is stored with the class constant maxDays as its cap, so a keyed
            // expiry may lie up to that many days ahead when checkActivated runs.
            keyStruct0 = Get(keyStruct0);
            if (keyStruct0.ok)
                keyStruct0.ok = writeExpiryDate(keyStruct0.expiryDate, maxDays);
            else
                keyStruct0 = keyStructErrorValue();
            return keyStruct0.ok;
        }

        // encrypt and write to registry
        public static bool writeExpiryDate(DateTime dateTime, int maxDays)
        {
            // maxDays here is the parameter, which hides the class constant; it becomes the fourth
            // field, read back as keyMaxDays.
            bool save = true;
            try
            {
                StringBuilder rawValuesStringBuilder = new StringBuilder();
                rawValuesStringBuilder.Append(dateTime.Year);
                rawValuesStringBuilder.Append(separate);
                rawValuesStringBuilder.Append(dateTime.Month);
                rawValuesStringBuilder.Append(separate);
                rawValuesStringBuilder.Append(dateTime.Day);
                rawValuesStringBuilder.Append(separate);
                rawValuesStringBuilder.Append(maxDays.ToString());

                byte[] encryptedValue = ProtectedData.Protect(Encoding.Unicode.GetBytes(rawValuesStringBuilder.ToString()), null, DataProtectionScope.CurrentUser);
                
                RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath);
                key.SetValue(getAppId(), encryptedValue, RegistryValueKind.Binary);
                key.Close();
            }
            catch
            {
                save = false;
            }

            return save;
        }

        // GUID from assembly or App name
        static private string getAppId()
        {
            if (string.IsNullOrWhiteSpace(currentId))
            {
                try
                {
                    // The GUID is read once and cached; if the assembly has no GuidAttribute, the
                    // Value access throws and the product name is used.
                    currentId = Assembly.GetExecutingAssembly().GetCustomAttribute<GuidAttribute>().Value.ToUpper();
                }
                catch
                {
                    currentId = Application.ProductName;
                }
            }
            return currentId;
        }

        // Is eval valid?
        // return (ok/wrong)
        public static bool checkActivated()
        {
            bool ok = true;
            KeyStruct keyStruct0 = keyStructInitValue();
            // A system clock set before minDateTime counts as invalid: on first run it stores
            // DateTime.MinValue as the expiry, and on every run the method returns false just
            // below.
            bool regDateIsDown = (minDateTime > DateTime.Now);
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath);
                object value = key.GetValue(getAppId());
                if (value == null)
                {
                    // With no stored value the trial starts: the expiry is now plus sharewareDays,
                    // and that span's day count, 31, is stored as the cap.
                    DateTime dateTime = DateTime.Now + ClassKey.sharewareDays; // first run
                    if (regDateIsDown)
                        dateTime = DateTime.MinValue;
                    writeExpiryDate(dateTime, ClassKey.sharewareDays.Days);
                }
                key.Close();

                // These early returns leave activated and keyStruct unchanged; only reaching the
                // end, including through the catch, assigns them.
                if (regDateIsDown)
                    return false;

                keyStruct0 = readExpiryDate();
                if (keyStruct0.remainingDays <= 0)
                    return false;
                // Remaining days above the stored cap fail, for example a trial entry with cap 31
                // whose expiry lies 40 days ahead; a read failure gives -1 and fails the check
                // above.
                if (keyStruct0.remainingDays > keyStruct0.keyMaxDays)
                    return false;

            }
            catch
            {
                ok = false;
            }

            activated = ok;
            // After a caught exception activated becomes false, but keyStruct keeps its earlier
            // contents.
            if (ok)
                keyStruct = keyStruct0;
            return ok;
        }

        // in evaluation mode or with eval key
        public static bool activated = false;

        // with valid key
        public static KeyStruct keyStruct = keyStructInitValue();
    }
}
