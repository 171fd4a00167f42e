/*
 * Persists typed settings as JSON strings under the key name plus Json, in CrossSettings on the
 * device or in the static UnitTestValues dictionary when Core.IsInTestMode is set. The static Get
 * and Set helpers build a throwaway instance for each call and swallow every exception, so a
 * failed read returns default(T) instead of the supplied default and a failed write is dropped
 * without notice.
 */
using System;
using System.Collections.Generic;
using ResultatsLotoApp.Rules;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Plugin.Settings;

namespace ResultatsLotoApp.Utils
{
    public class SharedParameter<T>
    {
        /// <summary>
        /// Each closed generic type has its own dictionary, so a bool parameter and an int
        /// parameter of the same name do not share an entry in test mode.
        /// </summary>
        public static Dictionary<string, string> UnitTestValues = new Dictionary<string, string>();

        private string _paramName;
        private T _defaultValue;

        private SharedParameter(ParamName p, T d)
        {
            _paramName = p.ToString();
            _defaultValue = d;
        }

        private SharedParameter(string s, T d)
        {
            _paramName = s;
            _defaultValue = d;

        }

        public static T GetParamValue(string p, T defaultValue)
        {
            try
            {
                return new SharedParameter<T>(p, defaultValue).Value;
            }
            catch
            {
                return default(T);
            }
        }

        public static T GetParamValue(ParamName p, T defaultValue)
        {
            try
            {

                return new SharedParameter<T>(p, defaultValue).Value;
            }
            catch
            {
                return default(T);
            }
        }

        public static void SetParamValue(ParamName p, T value)
        {
            try
            {
                new SharedParameter<T>(p, default(T)).Value = value;
            }
            catch
            {
            }
        }

        public static void SetParamValue(string s, T value)
        {
            try
            {
                new SharedParameter<T>(s, default(T)).Value = value;
            }
            catch
            {
            }
        }

        public T Value
        {
            get
            {
                try
                {
                    // An empty stored string means the key was never written, so the default is
                    // saved first: GetParamValue("EcranResultats", false) stores "false" and then
                    // returns false.
                    if (Json == string.Empty)
                        Value = _defaultValue;

                    return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(Json);
                }
                catch (Exception)
                { }

                return default(T);
            }
            set
            {
                Json = Newtonsoft.Json.JsonConvert.SerializeObject(value);
            }
        }

        public string Json
        {
            get
            {
                var key = _paramName + "Json";
                if (Core.IsInTestMode)
                {
                    // A missing key is added as empty, which the Value getter treats as unset.
                    if (!UnitTestValues.ContainsKey(key))
                        UnitTestValues.Add(key, string.Empty); //Valeur par défaut
                    return UnitTestValues[key];
                }
                else
                    return CrossSettings.Current.GetValueOrDefault(key, string.Empty, null);
            }
            set
            {
                var key = _paramName + "Json";
                if (Core.IsInTestMode)
                {
                    if (!UnitTestValues.ContainsKey(key))
                        UnitTestValues.Add(key, value);
                    else
                        UnitTestValues[key] = value;
                }
                else
                    CrossSettings.Current.AddOrUpdateValue(key, value, null);
            }
        }
    }
}
