/*
 * Backs view-model properties with entries in the shared G.Sk settings store, keyed by the name of
 * the calling property. Property getters call GetSkValue with a default. Setters call
 * InvokeSkPropertyChanged with the new value, which stores it and then raises change notification.
 * Both must be called directly from the property accessor, because the key is read from the call
 * stack two frames up.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using AbSettings;

namespace Converter4Video.Utils
{
    public class ViewModelSettingsKeeperBase : ViewModelBase
    {
        #region Public methods

        public void InvokeSkPropertyChanged(string value)
        {
            try
            {
                var propertyName = GetPropertyName();

                PropertyInfo property = GetType().GetProperty(propertyName);

                // The entry is written only when the property's declared type matches this
                // overload, but change notification is raised either way.
                if (property.PropertyType == typeof(string))
                {
                    G.Sk.SetEntry(propertyName, value);
                }

                G.log((string)property.GetValue(this, null));

                InvokePropertyChanged(propertyName);
            }
            catch (Exception ex)
            {
                // If no property has the derived name, GetProperty returns null and the next
                // access throws; the failure is reported here instead of reaching the caller.
                C.ReportBug(ex);
            }
        }

        public void InvokeSkPropertyChanged(bool value)
        {
            try
            {
                var propertyName = GetPropertyName();

                PropertyInfo property = GetType().GetProperty(propertyName);

                if (property.PropertyType == typeof(bool))
                {
                    G.Sk.SetEntry(propertyName, value);
                }

                InvokePropertyChanged(propertyName);
            }
            catch (Exception ex)
            {
                C.ReportBug(ex);
            }
        }

        public void InvokeSkPropertyChanged(int value)
        {
            try
            {
                var propertyName = GetPropertyName();

                PropertyInfo property = GetType().GetProperty(propertyName);

                if (property.PropertyType == typeof(int))
                {
                    G.Sk.SetEntry(propertyName, value);
                }

                InvokePropertyChanged(propertyName);
            }
            catch (Exception ex)
            {
                C.ReportBug(ex);
            }
        }

        public string GetPropertyName()
        {
            // Frame 0 is this method and frame 1 is the GetSkValue or InvokeSkPropertyChanged that
            // called it, so frame 2 is the property accessor.
            var st = new StackFrame(2);
            var currentMethod = st.GetMethod();

            // Accessor names start with the four characters get_ or set_, so set_OutputPath
            // becomes the key OutputPath.
            var propertyName = currentMethod.Name.Remove(0, 4);

            return propertyName;
        }

        public object GetSkValue()
        {
            return G.Sk.GetValue(GetPropertyName(), string.Empty);
        }

        public string GetSkValue(string defaultValue)
        {
            return G.Sk.GetValue(GetPropertyName(), defaultValue);
        }

        public bool GetSkValue(bool defaultValue)
        {
            return G.Sk.GetValue(GetPropertyName(), defaultValue);
        }

        public int GetSkValue(int defaultValue)
        {
            return G.Sk.GetValue(GetPropertyName(), defaultValue);
        }

        #endregion
    }
}
