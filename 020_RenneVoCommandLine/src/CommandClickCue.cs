/*
 * Reads the position, ring size, count, delay and color from the arguments, using defaults where
 * they are absent. It then shows ClickCueForm, blocks until the animation ends, and returns 0.
 */
using System;
using System.Drawing;

namespace RenneVo.CommandLine
{
    using System;

    public class CommandClickCue:Command
    {
        public override string ID
        {
            get { return "ClickCue"; }
        }

        public override string Description
        {
            get { return "Displays a click cue (bullseye) at coordinates provided."; }
        }

        public override int Process(Arguments args)
        {
            // Int32.Parse throws on non-numeric input, and Main reports that as exit code 500. The
            // defaults give six rings, of radius 60 down to 10, about 30 ms apart.
            Int32 x = Int32.Parse(args.GetArgumentValueAsString("x", "0"));

            Int32 y = Int32.Parse(args.GetArgumentValueAsString("y", "0"));

            Int32 radius = Int32.Parse(args.GetArgumentValueAsString("radius", "10"));

            Int32 ringCount = Int32.Parse(args.GetArgumentValueAsString("ringCount", "6"));

            Int32 ringDelay = Int32.Parse(args.GetArgumentValueAsString("ringDelayMS", "30"));

            // Color.FromName takes a known color name such as Red or Green.
            Color ringColor = Color.FromName(args.GetArgumentValueAsString("ringColor", "Red"));

            ClickCueForm.ShowIt(new Point(x,y), radius, ringCount, ringColor, ringDelay);


            return 0;
        }

        public override CommandParameter[] GetParameters()
        {
            return new CommandParameter[] 
            {
                new CommandParameter("x", "Screen X Coordinate",true),
                new CommandParameter("y", "Screen Y Coordinate",true),
                new CommandParameter("radius", "Radius",false),
                new CommandParameter("ringCount", "Ring Count",false),
                new CommandParameter("ringDelayMS", "Millisecond pause between rings",false),
                new CommandParameter("ringColor", "System color for ring such as Red or Green",false)
            };
        }
    }
}
