/*
 * Maps a number to a colour by blending between value/colour stops held in a list sorted by value.
 * ValueColour pairs a value with a colour and orders by value, so List.Sort puts the stops in
 * ascending order. GetColourBasedOnValue finds the two stops that bracket the input and
 * interpolates each RGB channel linearly between them. Values at or below the first stop get its
 * colour, values above the last stop get the last colour, and an empty list yields gray.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace QUAVOVO.LaserTest4.Controls
{
    public class ColourProfile
    {
        /// <summary>
        /// Stops kept in ascending Value order; GetColourBasedOnValue relies on this to find
        /// adjacent bracketing pairs.
        /// </summary>
        private List<ValueColour> colourProfile;

        public static readonly Color LQGreen = Color.FromArgb(153, 202, 60);
        public static readonly Color LQBlue = Color.FromArgb(00, 73, 144);
        
		public ColourProfile()
        {
            colourProfile = new List<ValueColour>();

            colourProfile.Add(new ValueColour(0, Color.Blue));
            colourProfile.Add(new ValueColour(15, Color.CornflowerBlue));
            colourProfile.Add(new ValueColour(27, LQGreen));
            colourProfile.Add(new ValueColour(33, LQGreen));
            colourProfile.Add(new ValueColour(40, Color.Yellow));
            colourProfile.Add(new ValueColour(50, Color.Red));
           
            colourProfile.Sort();
        }

        /// <summary>
        /// The given list is sorted in place and kept as the profile's own list.
        /// </summary>
        public ColourProfile(List<ValueColour> valueColours)
        {
            colourProfile = valueColours;
            colourProfile.Sort();
        }

        public Color GetColourBasedOnValue(float value)
        {
            ValueColour minValCol = null;
            ValueColour maxValCol = null;

            if (colourProfile.Count > 0)
            {
                //We need to find two profiles, This value is between them and we feed
                //this through to our find colour method.
                for (var i = 1; i < colourProfile.Count; i++)
                {
                    // Matches a pair whose lower stop is strictly below the value and whose upper
                    // stop is at or above it, so a value equal to the first stop matches no pair.
                    if (colourProfile[i].Value >= value && colourProfile[i - 1].Value < value)
                    {
                        maxValCol = colourProfile[i];
                        minValCol = colourProfile[i - 1];
                    }
                }

                if (minValCol != null && maxValCol != null)
                {
                    var valRange = maxValCol.Value - minValCol.Value;
                    var val = value - minValCol.Value;

                    int rC = maxValCol.Colour.R - minValCol.Colour.R;
                    int gC = maxValCol.Colour.G - minValCol.Colour.G;
                    int bC = maxValCol.Colour.B - minValCol.Colour.B;

                    // rC is an int but valRange is a float, so this is float division; for 7.5
                    // between Blue (0,0,255) at 0 and CornflowerBlue (100,149,237) at 15, r =
                    // (100/15)*7.5 = 50.
                    int r = (int)((rC / valRange) * val);
                    int g = (int)((gC / valRange) * val);
                    int b = (int)((bC / valRange) * val);

                    // Clamps each channel to 0–255, the range Color.FromArgb accepts.
                    int or = Math.Min(Math.Max((minValCol.Colour.R + r), 0), 255);
                    int og = Math.Min(Math.Max((minValCol.Colour.G + g), 0), 255);
                    int ob = Math.Min(Math.Max((minValCol.Colour.B + b), 0), 255);

                    return Color.FromArgb(or, og, ob);
                }
                else if (colourProfile[0].Value >= value)
                {
                    // Covers values at or below the lowest stop.
                    return colourProfile[0].Colour;
                }
                else
                {
                    // Covers values above the highest stop.
                    return colourProfile[colourProfile.Count - 1].Colour;
                }
            }

            //If we get this far, we've got no profile available. This shouldn't really happen
            return Color.Gray;
        }
    }

    public class ValueColour : IComparable<ValueColour>
    {
       private float value;
       private Color colour;
       
       public ValueColour(float value, Color colour) 
       {
           this.value = value;
           this.colour = colour;
       }

       public Color Colour
       {
           get { return colour; }
           set { colour = value; }
       }
       
       public float Value
       {
           get { return value; }
           set { this.value = value; }
       }
        
        /// <summary>
        /// Orders stops ascending by Value; equal values compare as 0.
        /// </summary>
        public int CompareTo(ValueColour other)
        {
            if (other.Value > this.value)
            {
                return -1;
            }
            else if (other.Value < this.value)
            {
                return 1;
            }
            
            return 0;
        }
    }
}
