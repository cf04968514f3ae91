/*
 * An action state that succeeds when any of a set of RegWins is available. TestCondition checks
 * them in array order and puts the first available one in Tag. GetCaption lists their IDs through
 * the comma-joining helper in the same class.
 */
using System.Collections.Generic;

namespace RenneVo.Scripting.Actions
{
    internal class RegWinFindFirstState : ActionState
    {
        private readonly RegWinInfo[] _regWins;

        public RegWinFindFirstState(RegWinInfo[] founds)
        {
            // A null array becomes empty, so TestCondition then always returns false.
            _regWins = founds ?? new RegWinInfo[0];
        }

        public RegWinInfo[] RegWins
        {
            get { return _regWins; }
        }

        public override bool TestCondition(ActionContext context)
        {
            foreach (RegWinInfo r in _regWins)
            {
                if (r.IsAvailable)
                {
                    Tag = r;
                    return true;
                }
            }
            return false;
        }

        public override string GetCaption()
        {
            List<string> names = new List<string>();
            
            foreach (RegWinInfo r in _regWins)
            {
                names.Add(r.ID);
            }

            string found = ArrayToDelimitedString(names.ToArray(), ",");

            // With IDs A and B the caption is "RegWins A,B"; with a single ID it is "RegWin A".
            return string.Format("RegWin{0} {1}", names.Count > 1 ? "s" : "", found);
        }

        public static string ArrayToDelimitedString(string[] array, string delimiter)
        {
            string result = "";

            foreach (string element in array)
            {
                result = result + element + delimiter;
            }

            // Drops the trailing delimiter: ["a","b"] with "," builds "a,b," and becomes "a,b".
            if (result != string.Empty)
            {
                result = result.Substring(0, result.Length - delimiter.Length);
            }

            return result;
        }

        public string[] DelimitedStringToArray(string s, string delimiter)
        {
            if (s == null || s == string.Empty)
                return new string[0];

            // Empty pieces are dropped before trimming, so "a, ,b" yields "a", "" and "b".
            string[] result = s.Split(new string[] { delimiter }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int ii = 0; ii < result.Length; ii++)
            {
                result[ii] = result[ii].Trim();
            }
            return result;
        }
    }
}
