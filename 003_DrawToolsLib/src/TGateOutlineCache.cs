/*
 * Caches gate outlines in a two-level dictionary: the outer key is the gate type number as a
 * string, and the inner key is the input count as a string. A lookup returns null on any miss.
 * Adding creates the inner dictionary on first use and never overwrites an existing entry. Stored
 * structs are handed back as they are, so callers copy them before editing.
 */
using DrawToolsLib;
using System.Collections.Generic;

namespace DrawToolsLib
{
    class TGateOutlineCache
    {
        public TNormalizedOutlineStruct GetCachedOutline(int gateHash_int, int inputs_int)
        {
            string gateHash = gateHash_int.ToString();
            string inputs = inputs_int.ToString();

            if (!outlinesByGate.ContainsKey(gateHash))
                return null;

            Dictionary<string, TNormalizedOutlineStruct> gateDict = outlinesByGate[gateHash];

            //	Check on all the input Dict entries and return the matching one
            foreach (var entry in gateDict)
            {
                if (entry.Key.Equals(inputs))
                {
                    TNormalizedOutlineStruct cachedOutline = entry.Value;
                    return cachedOutline;
                }
            }
            return null;
        }

        public bool AddNewCachedOutline(int gateHash_int, int inputs_int, TNormalizedOutlineStruct toCache)
        {
            string gateHash = gateHash_int.ToString();
            string inputs = inputs_int.ToString();

            Dictionary<string, TNormalizedOutlineStruct> gateDict = null;

            //	Does the gate already exist?  No, then add an entry with a new dictionary
            if (!outlinesByGate.ContainsKey(gateHash))
            {
                outlinesByGate.Add(gateHash, new Dictionary<string, TNormalizedOutlineStruct>());
                gateDict = outlinesByGate[gateHash];
            }
            else
            {
                gateDict = outlinesByGate[gateHash];

                //	Does the input dictionary exist?
                if (gateDict.ContainsKey(inputs))
                    return false;
            }
            // This is reached only for a new gate type or an input count not yet stored. Existing
            // entries return false above.
            gateDict[inputs] = toCache;
            return true;
        }

        private Dictionary<string, Dictionary<string, TNormalizedOutlineStruct>> outlinesByGate = new Dictionary<string, Dictionary<string, TNormalizedOutlineStruct>>();
    }
}
