/*
 * Pulses the label's text colour between a start and an end colour. Reset puts the colour at the
 * start and computes a whole-number step for each channel. Each Update then adds that step, and
 * after UpdateCycles steps one call flips the direction instead. Set the three properties before
 * calling Reset.
 */
using System.Windows.Forms;
using System.Drawing;

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
    public class ColourChangingLabel : ToolStripStatusLabel
    {
        private Color startColour;
        private Color endColour;
        private int updateCycles;
        private int cyclesCompleted = 0;
        private int[] colourVector = new int[3];
        private int direction = 1;

        public ColourChangingLabel()
        {
        }

        public int UpdateCycles
        {
            get { return updateCycles; }
            set { updateCycles = value; }
        }

        public Color EndColour
        {
            get { return endColour; }
            set { endColour = value; }
        }

        public Color StartColour
        {
            get { return startColour; }
            set { startColour = value; }
        }

        public void Update()
        {
            if (cyclesCompleted < updateCycles)
            {
                // A direction of -1 subtracts the same step, which retraces the path back to the
                // start colour.
                Color newFore = Color.FromArgb(this.ForeColor.R + (direction) * colourVector[0],
                    this.ForeColor.G + direction * colourVector[1],
                    this.ForeColor.B + direction * colourVector[2]);
                ForeColor = newFore;
                cyclesCompleted++;
            }
            else
            {
                // This call changes no colour, so each sweep takes UpdateCycles plus one calls.
                direction = direction * -1;

                cyclesCompleted = 0;
            }
        }

        private void calculateColourGradient()
        {
            // Integer division truncates: red going from 0 to 255 over 10 cycles gives a step of
            // 25, so it stops at 250. UpdateCycles must be non-zero.
            colourVector[0] = (endColour.R - startColour.R) / (updateCycles);
            colourVector[1] = (endColour.G - startColour.G) / (updateCycles);
            colourVector[2] = (endColour.B - startColour.B) / (updateCycles);

        }

        public void Reset()
        {
            this.ForeColor = startColour;
            direction = 1;
            cyclesCompleted = 0;
            calculateColourGradient();
        }

    }
}
