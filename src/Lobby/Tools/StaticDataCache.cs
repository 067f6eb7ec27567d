using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using CastleTypes;
using Lobby.Serialize;
using UnityEngine;

namespace Lobby.Tools
{
    /// <summary>
    /// The design data the client loaded at start: the root and every record it names, found by
    /// type and Id.
    /// </summary>
    public static class StaticDataCache
    {
        /// <summary>
        /// DBID of the root file.
        /// </summary>
        public const string RootDBID = "StaticData/Root.json";

        private static SocialRoot _socialRoot;
        private static List<CastleDB_BaseItem> _records = new List<CastleDB_BaseItem>();

        public static SocialRoot SocialRoot
        {
            get { return _socialRoot; }
        }

        public static bool IsStaticDataFileExist(IConfigLoader loader)
        {
            return loader.IsConfigExist(RootDBID);
        }

        /// <summary>
        /// Reads the root and the records it names, replacing what was loaded before.
        /// </summary>
        public static void LoadData(IConfigLoader loader)
        {
            var reader = new StaticDataReader(loader);
            _socialRoot = reader.Read<SocialRoot>(RootDBID);
            _records = reader.Records;
        }

        /// <summary>
        /// Each key is "persistentId.field", where field may go on through fields and list indexes
        /// ("root.LevelToFameTable.Levels.2"); the value is written there as the field's type reads
        /// it.
        /// </summary>
        public static void ApplyOverrides(List<KeyValuePair<string, string>> overrides)
        {
            foreach (KeyValuePair<string, string> pair in overrides)
            {
                string[] path = pair.Key.Split('.');
                object target = FindRecord(path[0]);
                for (int i = 1; i < path.Length - 1 && target != null; i++)
                {
                    target = GetPart(target, path[i]);
                }
                // An override naming nothing in the data (say, one left from older data) is skipped.
                if (target == null || !SetPart(target, path[path.Length - 1], pair.Value))
                {
                    Debug.LogWarning(string.Format("StaticData override '{0}' names nothing in the data.", pair.Key));
                }
            }
        }

        /// <summary>
        /// The first record of the type, for records there is one of.
        /// </summary>
        public static T Get<T>() where T : CastleDB_BaseItem
        {
            foreach (CastleDB_BaseItem record in _records)
            {
                T item = record as T;
                if (item != null)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The record of the type with that Id, or null.
        /// </summary>
        public static T Get<T>(int id) where T : CastleDB_BaseItem
        {
            foreach (CastleDB_BaseItem record in _records)
            {
                T item = record as T;
                if (item != null && item.Id == id)
                {
                    return item;
                }
            }
            return null;
        }

        public static List<T> GetAll<T>() where T : CastleDB_BaseItem
        {
            var result = new List<T>();
            foreach (CastleDB_BaseItem record in _records)
            {
                T item = record as T;
                if (item != null)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        private static CastleDB_BaseItem FindRecord(string persistentId)
        {
            foreach (CastleDB_BaseItem record in _records)
            {
                if (record.persistentId == persistentId)
                {
                    return record;
                }
            }
            return null;
        }

        /// <summary>
        /// The list item or field of that name, or null when there is no such field.
        /// </summary>
        private static object GetPart(object target, string name)
        {
            IList list = target as IList;
            if (list != null)
            {
                return list[int.Parse(name)];
            }
            FieldInfo field = target.GetType().GetField(name);
            return field == null ? null : field.GetValue(target);
        }

        private static bool SetPart(object target, string name, string text)
        {
            IList list = target as IList;
            if (list != null)
            {
                list[int.Parse(name)] = StaticDataReader.ToScalar(target.GetType().GetGenericArguments()[0], text);
                return true;
            }
            FieldInfo field = target.GetType().GetField(name);
            if (field == null)
            {
                return false;
            }
            field.SetValue(target, StaticDataReader.ToScalar(field.FieldType, text));
            return true;
        }
    }
}
