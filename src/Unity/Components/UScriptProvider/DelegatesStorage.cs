/*
 * Stores actions under integer ids taken from a static counter, plus a separate list of ids marked
 * as registered handlers. Lookups and removals go by those ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Unity.Components.UScriptProvider
{
    public static class DelegatesStorage
    {
        static int _idCounter = 0;
        static Dictionary<int, Action> _delegates = new Dictionary<int, Action>();
        static List<int> _foundedHandlersIds = new List<int>();


        public static int Add(Action deleg)
        {
            // The counter increments before use, so the first id is 1, and ids of removed actions
            // are not issued again.
            _idCounter += 1;
            _delegates.Add(_idCounter, deleg);
            return _idCounter;
        }


        public static void RegisterHandler(int id)
        {
            // Duplicates are allowed, and IsHandlerRegistred scans the list linearly.
            _foundedHandlersIds.Add(id);
        }


        public static bool IsHandlerRegistred(int id)
        {
            return _foundedHandlersIds.Contains(id);
        }


        public static bool TryToGet(int id, out Action deleg)
        {
            if (_delegates.TryGetValue(id, out deleg))
            {
                return true;
            }

            return false;
        }


        public static bool TryToRemove(int id)
        {
            if (_delegates.ContainsKey(id))
            {
                _delegates.Remove(id);
                return true;
            }

            return false;
        }
    }
}
