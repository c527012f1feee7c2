/*
 * Static helpers read and write the registry through a base key plus a subkey path, opening the
 * subkey for a single call and closing it again. Failures are caught and logged through Logger,
 * and the caller gets a fallback instead of an exception: default(T), an empty array, false, or
 * nothing written. RunRegFile works differently, handing a .reg file to regedit instead of
 * touching keys directly.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace PeldaVex
{
    public static class RegistryHelper
    {

        public static T ReadValue<T>(RegistryKey baseKeyName, string subKeyName, string keyName)
        {
            T result = default(T);
            try
            {
                // Each key is closed after use: Mono keeps an open key's values cached, and would not
                // show what other programs write meanwhile.
                using (RegistryKey rk = baseKeyName.OpenSubKey(subKeyName))
                if (null != rk)
                {
                    // GetValue returns null for a missing value. Casting that null to a value type
                    // such as int throws and lands in the catch, so the result is 0, while a
                    // reference type yields null. Stored data whose type does not match T also
                    // ends as default(T).
                    result = (T)rk.GetValue(keyName.ToUpper());
                }
            }
            catch (Exception e)
            {
                Logger.GetLogger(typeof(RegistryHelper)).Error("exception occured in Peldavex : ", e, "ReadValue");
            }
            return result;
        }

        /// <summary>
        /// Returns the keyNames of the key.
        /// </summary>
        /// <param name="subKeyName"></param>
        /// <returns></returns>
        public static string[] GetValueNames(RegistryKey baseKeyName, string subKeyName)
        {
            // A missing subkey and a failure both give an empty array, never null, and names come
            // back as stored, without the upper-casing ReadValue applies.
            string[] value = new string[0];
            try
            {
                using (RegistryKey rk = baseKeyName.OpenSubKey(subKeyName))
                if (null != rk)
                {
                    value = rk.GetValueNames();
                }
            }
            catch (Exception e)
            {
                Logger.GetLogger(typeof(RegistryHelper)).Error("exception occured in Peldavex : ", e, "GetValueNames");
            }
            return value;
        }

        /// <summary>
        /// Returns the keyNames of the key, sorted by the values.
        /// </summary>
        /// <param name="subKeyName"></param>
        /// <returns></returns>
        public static string[] GetSubKeySortValueNames(RegistryKey baseKeyName, string subKeyName)
        {
            var returnList = new List<string>();
            RegistryKey rk = null;
            try
            {
                rk = baseKeyName.OpenSubKey(subKeyName);

                string[] keyNames = new string[0];
                if (null != rk)
                {
                    keyNames = rk.GetValueNames();
                }
                var pairs = new List<KeyValuePair<string, string>>();
                foreach (string keyName in keyNames)
                {
                    var val = rk.GetValue(keyName);
                    // The value data is the sort key; names that hold the same data keep their order.
                    pairs.Add(new KeyValuePair<string, string>(val.ToString(), keyName));
                }
                // Ordering compares the data as text, so for values A holding 2 and B holding 10
                // the result is B, A.
                returnList.AddRange(pairs.OrderBy(pair => pair.Key).Select(pair => pair.Value));

            }
            catch (Exception e)
            {
                Logger.GetLogger(typeof(RegistryHelper)).Error("exception occured in Peldavex : ", e, "GetSubKeySortValueNames");
            }
            finally
            {
                // Closed on every path, as in ReadValue and WriteValue.
                rk?.Close();
            }
            return returnList.ToArray();
        }

        public static void WriteValue<T>(RegistryKey baseKeyName, string subKeyName, string keyName, T value)
        {
            try
            {
                // CreateSubKey opens the subkey for writing, creating it if absent. The registry
                // type follows the runtime type of value, for example REG_SZ for a string and
                // REG_DWORD for an int.
                using (RegistryKey rk = baseKeyName.CreateSubKey(subKeyName))
                if (null != rk)
                {
                    rk.SetValue(keyName.ToUpper(), value);
                }
            }
            catch (Exception e)
            {
                Logger.GetLogger(typeof(RegistryHelper)).Error("exception occured in Peldavex : ", e, "WriteValue");
            }
        }

        public static void RunRegFile(string regFile)
        {
            if (File.Exists(regFile))
            {
                var proc = new ProcessStartInfo()
                {
                    FileName = "regedit.exe",
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                    Arguments = $"-s \"{regFile.Replace("\"", string.Empty)}\""
                };
                Process.Start(proc);
            }
        }

        public static bool IsRegKeyExist(RegistryKey baseKeyName, string keyName)
        {
            bool returnBool = true;
            try
            {
                using (RegistryKey rk = baseKeyName.OpenSubKey(keyName))
                if (null == rk)
                {
                    // A key that exists but cannot be opened, for example for lack of access,
                    // throws and so also reports false.
                    returnBool = false;
                }
            }
            catch (Exception e)
            {
                returnBool = false;
                Logger.GetLogger(typeof(RegistryHelper)).Error("exception occured in Peldavex : ", e, "IsRegKeyExist");
            }
            return returnBool;
        }
    }
}
