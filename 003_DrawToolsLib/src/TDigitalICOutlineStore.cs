/*
 * Caches digital IC outlines keyed by the pair of side and top pin counts. FindOutlineStruct scans
 * the list for a matching entry. On a miss it builds the outline with MakeDeviceOutline, stores a
 * new entry and returns a new struct built from it, so callers never hold the cached struct
 * itself. FindDeviceOutline returns only the outline from such a struct. Sizes come from
 * TDigitalIC.Height and Width, while pins sit 10 units apart.
 */
using Utilities;

namespace DrawToolsLib
{
    public class TDigitalICOutlineStore
    {
	    // variables

	    private class TOutlineStoreEntry
        {
	        // variables

	        public int sideInputs; 
            public int topInputs; 
            public TNormalizedOutlineStruct outlineStruct;

	        // constructors

	        public TOutlineStoreEntry(int _sideInputs, int _topInputs, TNormalizedOutlineStruct _outlineStruct)
            {
		        sideInputs = _sideInputs;
		        topInputs = _topInputs;
		        outlineStruct = _outlineStruct;
            }

            // public methods

            public static TDeviceOutline MakeDeviceOutline(int sideInputs, int topInputs)
            {
                // The rectangle is 2w wide and 2h tall. For 8 side and 0 top inputs, h is 45 and w
                // is 20, giving 40 by 90.
                double h = TDigitalIC.Height(sideInputs);
                double w = TDigitalIC.Width(topInputs);

                // The *2/2 cancels, so dy is h + 5 and dx is w + 5, which is 50 and 25 in that
                // example. Every corner and pin is shifted back by these.
                double dy = (h + 5) * 2 / 2;
                double dx = (w + 5) * 2 / 2;

                // create the outline corners

                TStaticOutlinePoint[] simpleOutline =
                {
                    new TStaticOutlinePoint(0, 0d),
                    new TStaticOutlinePoint(0, (h * 2)),
                    new TStaticOutlinePoint((w * 2), (h * 2)),
                    new TStaticOutlinePoint((w * 2), 0d),
                    new TStaticOutlinePoint(0, 0d)           // end of outline
                };

                for (int i = 0; i < simpleOutline.Length; i++)
                {
                    // shift to create an anchor at (0, 0)

                    simpleOutline[i].x -= dx;
                    simpleOutline[i].y -= dy;
                }

                TStaticOutlineSegment[] segments = 
                {
                    new TStaticOutlineSegment(
                            TOutlineType.outlineLineSegment, 
                            simpleOutline)
                };

                // Pins go around the rectangle in one direction, 10 units apart. They run down the
                // x = 0 side from y = 10, then along the y = 2h edge from x = 10, then up the x =
                // 2w side from y = 10 * sideInputs, then back along the y = 0 edge from x = 10 *
                // topInputs. This order matches the numbering used by
                // TDigitalIC.OppositePinNumber.
                int numPins = sideInputs * 2 + topInputs * 2 ;
                TStaticOutlinePoint[] pins = new TStaticOutlinePoint[numPins];
                int pin;

                // With no side inputs, no side pins are placed; with both counts zero, the pin
                // array is empty.
                if (sideInputs > 0)
                {
                    pins[0].x = 0;
                    pins[0].y = 10;

                    for (pin = 1; pin < sideInputs; pin++)
                    {
                        pins[pin].x = pins[pin-1].x;
                        pins[pin].y = pins[pin-1].y + 10;
                    }
                }

                if (topInputs > 0)
                {
                    pin = sideInputs;
                    pins[pin].x = 10;
                    pins[pin].y = (h * 2);

                    for (int ki = 1; ki < topInputs; ki++)
                    {
                        pins[pin + ki].x = pins[pin + ki-1].x + 10;
                        pins[pin + ki].y = pins[pin + ki-1].y;
                    }
                }

                if (sideInputs > 0)
                {
                    pin = sideInputs + topInputs;
                    pins[pin].x = (w * 2);
                    // Starts level with the last x = 0 pin, so each pin faces its opposite. With 8
                    // side inputs, both sides span y = 10 to 80.
                    pins[pin].y = 10 * sideInputs;

                    for (int ki = 1; ki < sideInputs; ki++)
                    {
                        pins[pin + ki].x = pins[pin + ki - 1].x;
                        pins[pin + ki].y = pins[pin + ki - 1].y - 10;
                    }
                }

                if (topInputs > 0)
                {
                    pin = sideInputs * 2 + topInputs;
                    // Starts above the last y = 2h pin, so the edge pins also face their
                    // opposites.
                    pins[pin].x = (10 * topInputs);
                    pins[pin].y = 0.0;

                    for (int ki = 1; ki < topInputs; ki++)
                    {
                        pins[pin + ki].x = pins[pin + ki - 1].x - 10;
                        pins[pin + ki].y = pins[pin + ki - 1].y;
                    }
                }

                for (int ki = 0; ki < numPins; ki++)
                {
                    pins[ki].x -= dx;
                    pins[ki].y -= dy;
                }

                TDeviceOutline deviceOutline =
                    new TDeviceOutline(segments, pins, geom.nilPoint);

                return deviceOutline;
            }

            /// <summary>
            /// Returns (0,0) whatever the pin counts are.
            /// </summary>
            public static TStaticOutlinePoint MakeNormalizedOutline(int sideInputs, int topInputs)
            {
                TStaticOutlinePoint p = new TStaticOutlinePoint(0, 0);

                return p;
            }
        } // end of class TOutlineStoreEntry

        private System.Collections.ArrayList outlineStore;

        // constructors

        public TDigitalICOutlineStore()
        {
            outlineStore = new System.Collections.ArrayList(); ;
        }

        // public methods

        public TNormalizedOutlineStruct FindOutlineStruct(int sideInputs, int topInputs)
        {
            // A linear search in which the first entry with both counts equal is used. An entry is
            // added only on a miss, so each pair of counts is stored once.
            foreach (TOutlineStoreEntry digitalICOutlineStruct in outlineStore)
            {
                if (sideInputs == digitalICOutlineStruct.sideInputs &&
                    topInputs == digitalICOutlineStruct.topInputs)
                {
                    // let TDigitalIC class make a local instance of this item.

                    TNormalizedOutlineStruct retOutlineStruct =
                        new TNormalizedOutlineStruct(digitalICOutlineStruct.outlineStruct);
                    return retOutlineStruct;
                }
            }

            // if here, then this combination of sideInputs and topInputs were
            // not found.

            TDeviceOutline dOutline = TOutlineStoreEntry.MakeDeviceOutline(sideInputs, topInputs);
            TStaticOutlinePoint normalizedOutline = TOutlineStoreEntry.MakeNormalizedOutline(sideInputs, topInputs);
            TNormalizedOutlineStruct noStruct =
                new TNormalizedOutlineStruct(dOutline, normalizedOutline);

            TOutlineStoreEntry digitalICOutlineStore =
                new TOutlineStoreEntry(sideInputs, topInputs, noStruct);

            // The entry keeps noStruct, and the caller receives a separate struct built from it.
            outlineStore.Add(digitalICOutlineStore);

            // let TDigitalIC class make a local instance of this item.

            TNormalizedOutlineStruct f =
                new TNormalizedOutlineStruct(noStruct);
            return f;
        }

        public TDeviceOutline FindDeviceOutline(int sideInputs, int topInputs)
        {
            TNormalizedOutlineStruct iosFind = FindOutlineStruct(sideInputs, topInputs);

            return iosFind.outline;
        }
    }
}
