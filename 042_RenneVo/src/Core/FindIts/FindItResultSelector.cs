/*
 * Strategies that pick one match from a search's results, each with a caption that ToString
 * returns for display. Every built-in selector returns null for an empty array. The positional
 * selectors scan the array once and keep the earlier match on ties.
 */
using System.Linq;

namespace RenneVo.Core.FindIts
{
    public abstract class FindItResultSelector
    {
        public abstract string Caption { get; }
        public abstract FindItResultMatch Select(FindItResultMatch[] matches);
        public override string ToString()
        {
            return this.Caption;
        }
    }

    public class FindItResultSelectorHighConfidence : FindItResultSelector
    {
        public override string Caption { get { return "Highest Confidence"; } }
        public override FindItResultMatch Select(FindItResultMatch[] matches)
        {
            // Takes the first element and does no ordering of its own, so the result depends on
            // the order the caller passes.
            if (matches.Length > 0)
                return matches[0];
            return null;
        }
    }

    /// <summary>
    /// Traverse the candidate locations and return the top, bottom, left or right
    /// </summary>

    public class FindItResultSelectorTopMost : FindItResultSelector
    {
        public override string Caption { get { return "Top Most"; } }
        public override FindItResultMatch Select(FindItResultMatch[] matches)
        {
            FindItResultMatch selectMe = null;
            foreach (var match in matches)
            {
                if (selectMe != null)
                {
                    // Only a strictly smaller Y replaces the current pick, so among equal Y values
                    // the earliest wins; for Y values 40, 10, 10 the second match is returned.
                    if (match.OuterMatchScreenLocation.Y >= selectMe.OuterMatchScreenLocation.Y)
                        continue;
                }
                selectMe = match;
            }
            return selectMe;
        }
    }

    public class FindItResultSelectorBottomMost : FindItResultSelector
    {
        public override string Caption { get { return "Bottom Most"; } }
        public override FindItResultMatch Select(FindItResultMatch[] matches)
        {
            FindItResultMatch selectMe = null;
            foreach (var match in matches)
            {
                if (selectMe != null)
                {
                    // Only a strictly larger Y replaces the current pick, so ties keep the earlier
                    // match.
                    if (match.OuterMatchScreenLocation.Y <= selectMe.OuterMatchScreenLocation.Y)  // <=  gets the bottom most
                        continue;
                }
                selectMe = match;
            }
            return selectMe;
        }
    }

    public class FindItResultSelectorLeftMost : FindItResultSelector
    {
        public override string Caption { get { return "Left Most"; } }
        public override FindItResultMatch Select(FindItResultMatch[] matches)
        {
            FindItResultMatch selectMe = null;
            foreach (var match in matches)
            {
                if (selectMe != null)
                {
                    // Compares the outer rectangle's left edge; a strictly smaller X wins and ties
                    // keep the earlier match.
                    if (match.OuterMatchScreenLocation.X >= selectMe.OuterMatchScreenLocation.X)
                        continue;
                }
                selectMe = match;
            }
            return selectMe;
        }
    }

    public class FindItResultSelectorRightMost : FindItResultSelector
    {
        public override string Caption { get { return "Right Most"; } }
        public override FindItResultMatch Select(FindItResultMatch[] matches)
        {
            FindItResultMatch selectMe = null;
            foreach (var match in matches)
            {
                if (selectMe != null)
                {
                    // Compares left edges, not right edges, so the match with the largest X wins
                    // even if a wider match reaches further right.
                    if (match.OuterMatchScreenLocation.X <= selectMe.OuterMatchScreenLocation.X)   // <= gets the Right most
                        continue;
                }
                selectMe = match;
            }
            return selectMe;
        }
    }

    /// <summary>
    /// Supplies only the caption; subclasses still implement Select.
    /// </summary>
    public abstract class FindItResultSelectorCustom : FindItResultSelector
    {
        public override string Caption { get { return "Read from the actual Connector ID"; } }
    }

}
