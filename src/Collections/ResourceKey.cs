/*
 * Pairs a key with a dictionary taken from application resources, so a setting is stored as its
 * key and read as the matching resource value. Factory creates the object and attaches the
 * dictionary on first use. Setting Value stores the key of the first entry equal to it, or throws
 * KeyNotFoundException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zalbevia.Rave.Collections
{
    [Serializable]
    public class ResourceKey
    {
        /// <summary>
        /// Not serialized, so after deserialization it is null until Factory attaches it again.
        /// </summary>
        [NonSerialized]
        private IDictionary _dict;
        private object _key;
        public object Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public IDictionary Dictionary
        {
            get { return _dict; }
            set { _dict = value; }
        }

        public object Value
        {
            get { return Dictionary[_key]; }
            set
            {
                foreach (var key in Dictionary.Keys)
                {
                    if (!Dictionary[key].Equals(value)) continue;
                    _key = key;
                    return;
                }
                throw new KeyNotFoundException();
            }
        }

        public static ResourceKey Factory(ref ResourceKey resKey, object dictKey)
        {
            resKey = resKey ?? new ResourceKey();
            resKey._dict = resKey._dict ?? Application.Current.Resources[dictKey] as IDictionary;
            return resKey;
        }
    }
}
