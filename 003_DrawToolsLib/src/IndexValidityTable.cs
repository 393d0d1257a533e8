using System.Windows;
namespace DrawToolsLib {
   /// <summary>
   /// Index validity table: each slot holds -1 when invalid or the order number at which it was
   /// marked; only positive values count as valid.
   /// </summary>
   class IndexValidityTable {
      private int depth;
      private int maxdepth;
      private int[] slots;
      public IndexValidityTable() //constructor
      {
         depth = 0;
         maxdepth = 100; //starting size of the table
         // Five spare slots past maxdepth, so the array is 105 long at start.
         slots = new int[maxdepth + 5]; //size 105; elements 0-104
      }
      public void ExtendTo(int size) {
         Extend(size);
      }
      /// <summary>
      /// Resets depth and marks slots 0 to size-1 invalid; the array only ever grows, and slots from size
      /// upward keep their old values.
      /// </summary>
      private void Extend(int size) //extend the table to this size
      {
         depth = 0;
         int ctr;
         if (size > maxdepth)/* if requested size is greater than old otherwise leave it as is*/
          {
            slots = null; //free array allocation
            maxdepth = size;     //store new maxdepth
            slots = new int[maxdepth + 5]; //new array allocation
         }
         for (ctr = 0; ctr < size; ++ctr) /*reset all elements to -1 to prevent clutter*/
          {
            slots[ctr] = -1;
         }
      }
      public void InvalidateIndex(int index) {
         if (index < slots.Length) slots[index] = -1;
      }
      /// <summary>
      /// Marks index valid with the next order number, starting at 1. Past maxdepth the array grows to
      /// twice index, so index=150 gives maxdepth 300 and an array of 305.
      /// </summary>
      public void NewIndex(int index) //do we need to extend
      {
         int tempMax, ctr;
         int[] temp;/* temporary array to be deleted */
         if (index > maxdepth)//checks if extension is needed
          {
            tempMax = index * 2;
            temp = new int[tempMax + 5];
            for (ctr = 0; ctr < tempMax; ++ctr) {
               temp[ctr] = -1;
            }
            for (ctr = 0; ctr < maxdepth; ++ctr) {
               temp[ctr] = slots[ctr];
            }
            maxdepth = tempMax;
            slots = temp;
         }
         ++depth;
         slots[index] = depth;
      }
      public bool IndexIsValid(int index)
       {
         // Slot maxdepth itself is never reported valid, though NewIndex can write to it; a
         // negative index throws.
         return index < maxdepth && slots[index] > 0;
      }
   }
}
