/*
 * Holds a rectangle location and an integer offset as settable properties, with no behavior.
 */
using System.Drawing;

namespace RenneVo.TesseractWrapper.Managed
{
    public class MoveBlob
    {
        public Rectangle Location { get; set; }
        public int Offset { get; set; }

        public MoveBlob(){ }
    }
}
