/*
 * Keeps one Match object per MatchID across updates, so anything holding a Match sees it change in
 * place. Update first updates or creates every listed session. It then removes and announces the
 * missing ones, and only after that appends and announces the new ones, so handlers always get a
 * filled Match.
 */
using System;
using System.Collections.Generic;
using CastleTypes.Utils;
using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The player's matchmaking sessions, sent as a JSON array. A session is matched by MatchID:
    /// one already held is updated, a new one raises OnAddObjectEvent, one the array lacks is
    /// dropped with OnRemoveObjectEvent.
    /// </summary>
    public class MatchList : ModelDataObject
    {
        private readonly List<Match> _matches = new List<Match>();

        public event Action<Match> OnAddObjectEvent;
        public event Action<Match> OnRemoveObjectEvent;

        public int Count
        {
            get { return _matches.Count; }
        }

        /// <summary>
        /// Drops the sessions without raising OnRemoveObjectEvent.
        /// </summary>
        public void Clear()
        {
            _matches.Clear();
        }

        internal Match this[int index]
        {
            get { return _matches[index]; }
        }

        public override void Update(JSONNode node)
        {
            // The node must be an array of objects that each carry a MatchID value, or the casts
            // fail.
            JSONArray array = (JSONArray)node;
            var matches = new List<Match>();
            var added = new List<Match>();
            for (int i = 0; i < array.Count; i++)
            {
                JSONObject member = (JSONObject)array[i];
                Match match = Find(((JSONValue)member.GetNode("MatchID")).Text);
                if (match == null)
                {
                    match = new Match();
                    added.Add(match);
                }
                match.Update(member);
                matches.Add(match);
            }

            // Loops over a copy because the list is changed inside the loop.
            foreach (Match match in _matches.ToArray())
            {
                if (!matches.Contains(match))
                {
                    _matches.Remove(match);
                    if (OnRemoveObjectEvent != null)
                    {
                        OnRemoveObjectEvent(match);
                    }
                }
            }

            // New sessions go to the end, after the kept ones in their old order; for example,
            // holding A,B and receiving B,C removes A and appends C, leaving B,C.
            foreach (Match match in added)
            {
                _matches.Add(match);
                if (OnAddObjectEvent != null)
                {
                    OnAddObjectEvent(match);
                }
            }
        }

        /// <summary>
        /// A linear search by exact string comparison that returns null when no session has that
        /// id.
        /// </summary>
        private Match Find(string matchId)
        {
            foreach (Match match in _matches)
            {
                if (match.MatchID == matchId)
                {
                    return match;
                }
            }
            return null;
        }
    }
}
