/*
 * Thin wrappers over System.Uri that percent-encode a string and decode it back; for example, a
 * space becomes %20.
 */
using System;
using UnityEngine;

namespace JalveDex
{
    public static class WebUtility
    {
        public static string EscapeString(string stringToEscape)
        {
            return System.Uri.EscapeDataString(stringToEscape);
        }
        
        public static string UnescapeString(string stringToUnescape)
        {
            return System.Uri.UnescapeDataString(stringToUnescape);
        }
    }
}
