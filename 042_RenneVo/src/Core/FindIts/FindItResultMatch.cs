/*
 * Turns a raw image-search hit into screen positions for a target's sub-rectangle and click point,
 * and carries the hit's scores for display. Both derived properties return empty values while the
 * outer location or the target is missing.
 */
using static System.Windows.Forms.Control;
using RenneVo.Core.Scripting.Utilities;
using RenneVo.Core.Hilighting;
using System.Windows.Forms;
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace RenneVo.Core.FindIts
{
    public class FindItResultMatch
    {
        public Rectangle OuterMatchScreenLocation { get; set; }
        public Rectangle InnerMatchScreenLocation
        {
            get
            {
                if (OuterMatchScreenLocation == Rectangle.Empty || MatchingTarget == null)
                    return Rectangle.Empty;

                // An empty InnerRectangle means the whole target image, so the outer match is
                // returned. Otherwise the image-relative rectangle is shifted by the match origin:
                // outer (500,300,100,50) with inner (10,5,20,10) gives (510,305,20,10).
                if (MatchingTarget.InnerRectangle == Rectangle.Empty)
                {
                    return OuterMatchScreenLocation;
                }
                else
                {
                    return new Rectangle(
                        OuterMatchScreenLocation.X + MatchingTarget.InnerRectangle.X,
                        OuterMatchScreenLocation.Y + MatchingTarget.InnerRectangle.Y,
                        MatchingTarget.InnerRectangle.Width,
                        MatchingTarget.InnerRectangle.Height);
                }
            }
        }

        public Point InnerMatchPoint
        {
            get
            {

                if (OuterMatchScreenLocation == Rectangle.Empty || MatchingTarget == null)
                    return Point.Empty;

                // With no stored point, the centre of the inner rectangle is used, which is
                // (520,310) in the example above. A stored point is relative to the whole target
                // image, so it is added to the outer origin, not the inner one.
                if (MatchingTarget.InnerPoint == Point.Empty)
                {
                    return new Point(
                        InnerMatchScreenLocation.X + InnerMatchScreenLocation.Width / 2,
                        InnerMatchScreenLocation.Y + InnerMatchScreenLocation.Height / 2);
                }
                else
                {
                    return new Point(
                        OuterMatchScreenLocation.X + MatchingTarget.InnerPoint.X,
                        OuterMatchScreenLocation.Y + MatchingTarget.InnerPoint.Y);
                }

            }
        }
        public int ConfidenceLevel { get; set; }
        public int MatchStrength { get; set; }
        public FindItTarget MatchingTarget { get; set; }
        public int MatchingTargetIndex { get; set; }
        public int Index { get; set; }
        public bool Tag { get; set; }

        public override string ToString()
        {
            string tag = Tag ? "--HIT--" : "";
            // The target number is shown one-based and both scores are zero-padded to three
            // digits; Tag appends --HIT--.
            return string.Format("Target={0}     Strength={1:000}     Confidence={2:000}     {3}", MatchingTargetIndex + 1, MatchStrength, ConfidenceLevel, tag);
        }
    }
}
