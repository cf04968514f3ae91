/*
 * Runs one image search for a package and keeps its matches. It snapshots the search area and
 * sends that screenshot and every target image, as PNG bytes, to FindItCore.FindLocation. Each hit
 * is mapped back to screen coordinates and to its target, and the package's selector then picks
 * one. Results are stored per Package.Key in a static cache, and a cached entry short-circuits the
 * whole search.
 */
using RenneVo.Core.Scripting.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using static RenneVo.Core.FindIts.FindItCore;

namespace RenneVo.Core.FindIts
{
    public class FindItRuntime
    {
        public FindItRuntime(FindItPackage package, ISearchRectangleProvider searchRectangleProvider)
        {
            Package = package;
            SearchRectangleProvider = searchRectangleProvider;
            Matches = new List<FindItResultMatch>();
        }
        public FindItPackage Package { get; set; }
        public ISearchRectangleProvider SearchRectangleProvider { get; set; }
        public List<FindItResultMatch> Matches { get; set; }

        public void Find()
        {
            Rectangle screenArea = SearchRectangleProvider.GetSearchRectangle();
            Find(screenArea, SearchRectangleProvider.GetTargetWindow());
        }
        public void Find(Rectangle searchRectangle, IntPtr hWnd)
        {
            // Reset first so that matches from an earlier call are not mixed in.
            Matches = new List<FindItResultMatch>();

            /////// CACHE FIND INFO
            var cachedFindItResult = (CachedFind)_cache.GetItem(Package.Key);
            // On a cache hit the search rectangle and window handle are ignored. Matches becomes
            // the same list object the cache holds, so changing it also changes the cached entry.
            if(cachedFindItResult != null)
            {
                this.Selected = cachedFindItResult.Selected;
                this.Matches = cachedFindItResult.Matches;
                return;
            }

            Bitmap fixedImage;

            // Advanced mode passes the window handle to the snapshot; legacy mode uses only the
            // rectangle.
            if (Package.UseAdvancedSnapshotMode)
            {
                 fixedImage = FindItCore.SnipScreenshotHidden(searchRectangle, hWnd);
            }
            else
            {
                 fixedImage = FindItCore.SnipScreenshotLegacy(searchRectangle);
            }

            byte[] fixedImageBytes = new byte[] { };
            using (var fixedImageStream = new MemoryStream())
            {
                fixedImage.Save(fixedImageStream, ImageFormat.Png);
                fixedImageBytes = fixedImageStream.ToArray();
            }

            var findrequest = new FindLocationRequest();
            findrequest.FixedImage = fixedImageBytes;
            findrequest.ConfidenceLevelThreshold = Package.Confidence;

            var imagelist = new List<ImageDef>();
            foreach (var fit in Package.Targets)
            {
                var imageDef = new ImageDef();
                imageDef.MovingImage = Utility.ImageToByteArray(fit.Image, ImageFormat.Png);
                imageDef.Scale = 1; // not useful...
                imagelist.Add(imageDef);
            }
            findrequest.MovingImages = imagelist;

            var findMatches = FindItCore.FindLocation(findrequest);

            // The snapshot is released here; only its PNG bytes were needed after encoding.
            fixedImage.Dispose();

            foreach (var findMatch in findMatches.Matches)
            {
                FindItResultMatch match = new FindItResultMatch();

                    // FoundRectangle is relative to the snapshot, so the search origin is added;
                    // origin (100,200) with found (15,30,40,20) gives (115,230,40,20).
                    match.OuterMatchScreenLocation = new Rectangle(
                        searchRectangle.X + findMatch.FoundRectangle.X,
                    searchRectangle.Y + findMatch.FoundRectangle.Y,
                    findMatch.FoundRectangle.Width,
                    findMatch.FoundRectangle.Height);

                match.ConfidenceLevel = (int)findMatch.FoundConfidenceLevel;
                match.MatchStrength = findMatch.MatchStrength;
                // OriginalListIndex refers to the MovingImages list, which was built in
                // Package.Targets order, so it indexes Package.Targets directly.
                match.MatchingTarget = Package.Targets[findMatch.OriginalListIndex];
                match.MatchingTargetIndex = findMatch.OriginalListIndex;

                Matches.Add(match);
            }

            Selected = Package.Selector.Select(Matches.ToArray());


            /////// CACHE FIND INFO
            if (!_cache.Contains(Package.Key))
            {
                _cache.AddItem(Package.Key, new CachedFind { Selected = this.Selected, Matches = this.Matches });
            }
        }
        public FindItResultMatch Selected { get; internal set; }

        /// <summary>
        /// Static, so one cache keyed by Package.Key is shared by every runtime; it is built with a
        /// one-second TimeSpan.
        /// </summary>
        public static Scripting.Utilities.ExpiringCache _cache = new Scripting.Utilities.ExpiringCache(TimeSpan.FromSeconds(1));
        /// <summary>
        /// Holds one search's selection and match list as stored in the cache.
        /// </summary>
        class CachedFind{
            public FindItResultMatch Selected;
            public List<FindItResultMatch> Matches = new List<FindItResultMatch>();
        }

    }
}
