using System.Windows;
namespace DrawToolsLib {
   /// <summary>
   /// Index validity table: each slot holds -1 when invalid or the order number at which it was
   /// marked; only positive values count as valid.
   /// </summary>
   class SC {
      private int depth;
      private int maxdepth;
      private int[] SCdata;
      public SC() //constructor
      {
         depth = 0;
         maxdepth = 100; //starting size of SC
         // Five spare slots past maxdepth, so the array is 105 long at start.
         SCdata = new int[maxdepth + 5]; //size 105; elements 0-104
      }
      public void ExtendTo(int P) {
         SC a = this;
         a.Extend(P);
      }
      /// <summary>
      /// Resets depth and marks slots 0 to P-1 invalid; the array only ever grows, and slots from P
      /// upward keep their old values.
      /// </summary>
      private void Extend(int P) //extend SC to size P
      {
         depth = 0;
         int ctr;
         if (P > maxdepth)/* if requested size is greater than old otherwise leave it as is*/
          {
            SCdata = null; //free array allocation
            maxdepth = P;     //store new maxdepth
            SCdata = new int[maxdepth + 5]; //new array allocation
         }
         for (ctr = 0; ctr < P; ++ctr) /*reset all elements to -1 to prevent clutter*/
          {
            SCdata[ctr] = -1;
         }
      }
      public void InvalidateIndex(int P) {
         SC a = this;
         if (P < a.SCdata.Length) a.SCdata[P] = -1;
      }
      /// <summary>
      /// Marks P valid with the next order number, starting at 1. Past maxdepth the array grows to
      /// twice P, so P=150 gives maxdepth 300 and an array of 305.
      /// </summary>
      public void NewIndex(int P) //do we need to extend
      {
         int tempMax, ctr;
         int[] temp;/* temporary array to be deleted */
         if (P > maxdepth)//checks if extension is needed
          {
            tempMax = P * 2;
            temp = new int[tempMax + 5];
            for (ctr = 0; ctr < tempMax; ++ctr) {
               temp[ctr] = -1;
            }
            for (ctr = 0; ctr < maxdepth; ++ctr) {
               temp[ctr] = SCdata[ctr];
            }
            maxdepth = tempMax;
            SCdata = temp;
         }
         ++depth;
         int tmp1 = this.depth;
         SCdata[P] = tmp1;
      }
      public bool IndexIsValid(int P)
       {
         // Slot maxdepth itself is never reported valid, though NewIndex can write to it; a
         // negative P throws.
         return P < maxdepth && SCdata[P] > 0;
      }
   }
}
