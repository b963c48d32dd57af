/*
 * Dictionary of named theme values in which an entry may be a ReferencedColor, a color name plus
 * an alpha factor. Ordinary dictionary calls pass straight to a private Dictionary. ToDictionary
 * builds a flat copy in which each reference becomes the Xamarin.Forms Color it names, scaled by
 * its alpha.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VellaTix.Sdk.XF.Helpers
{
    public class ColorsDictionary: IDictionary<string, object>
    {
        readonly IDictionary<string, object> backingDictionary;

        public ColorsDictionary()
        {
            backingDictionary = new Dictionary<string, object>();
        }
        
        /// <summary>
        /// Duplicate keys in source throw during the copy, and a null source throws too.
        /// </summary>
        public ColorsDictionary(IEnumerable<KeyValuePair<string, object>> source)
        {
            backingDictionary = source.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        public object this[string key]
        {
            get => backingDictionary[key];
            set => backingDictionary[key] = value;
        }

        public ICollection<string> Keys => backingDictionary.Keys;
        public ICollection<object> Values => backingDictionary.Values;
        public int Count => backingDictionary.Count;
        public bool IsReadOnly => backingDictionary.IsReadOnly;

        /// <summary>
        /// Unlike Dictionary.Add, a repeated key overwrites the earlier value instead of throwing.
        /// </summary>
        public void Add(string key, object value)
        {
            backingDictionary[key] = value;
        }
        
        public void Add(KeyValuePair<string, object> item)
        {
            backingDictionary[item.Key] = item.Value;
        }

        public void Clear()
        {
            backingDictionary.Clear();
        }

        public bool Contains(KeyValuePair<string, object> item)
        {
            return backingDictionary.Contains(item);
        }

        public bool ContainsKey(string key)
        {
            return backingDictionary.ContainsKey(key);
        }

        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
            backingDictionary.CopyTo(array, arrayIndex);
        }


        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return backingDictionary.GetEnumerator();
        }

        public bool Remove(string key)
        {
            return backingDictionary.Remove(key);
        }
        
        /// <summary>
        /// Removes the entry only when both its key and its value match.
        /// </summary>
        public bool Remove(KeyValuePair<string, object> item)
        {
            return backingDictionary.Remove(item);
        }

        public bool TryGetValue(string key, out object value)
        {
            return backingDictionary.TryGetValue(key, out value);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return backingDictionary.GetEnumerator();
        }
        
        /// <summary>
        /// Returns a new dictionary and leaves this one unchanged; colors is an optional outer
        /// palette for names not defined here.
        /// </summary>
        public IDictionary<string, object> ToDictionary(IDictionary<string, object> colors = null)
        {
            var dictionary = new Dictionary<string, object>();
            foreach (var (key, value) in backingDictionary)
            {
                if (value is ReferencedColor referencedColor)
                {
                    // A referenced name is looked up first among entries already resolved, then in
                    // this dictionary's raw entries, then in colors, and a null colors counts as
                    // no match. A reference to another reference works only when that entry was
                    // resolved earlier in this loop, because its raw value is a ReferencedColor
                    // rather than a Color.
                    if ((!dictionary.TryGetValue(referencedColor.ColorName, out var referenced) &&
                         !backingDictionary.TryGetValue(referencedColor.ColorName, out referenced) &&
                         colors?.TryGetValue(referencedColor.ColorName, out referenced) != true) || 
                                referenced is not Xamarin.Forms.Color color)
                    {
                        throw new ArgumentException("Cannot find referenced color " +
                                                    referencedColor.ColorName);
                    }

                    // For example, a reference to opaque white with Alpha 0.5 gives white at half
                    // alpha.
                    dictionary[key] = color.MultiplyAlpha(referencedColor.Alpha);
                }
                else
                {
                    dictionary[key] = value;
                }
            }

            return dictionary;
        }
    }
}
