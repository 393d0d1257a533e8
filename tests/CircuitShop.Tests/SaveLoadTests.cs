using System.IO;
using DrawToolsLib;
using Utilities;
using Xunit;

namespace CircuitShop.Tests
{
    public class SaveLoadTests
    {
        // Objects made after a drawing is opened get ids above every id read from the file.
        [Fact]
        public void IdsAllocatedAfterLoadDoNotRepeatLoadedIds()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "1000000 ");
                var inp = new ctistream();
                Assert.Equal(0, inp.Open(file, false));
                var id = new TBasicObjectId();
                id.Input(ref inp);
                inp.Close();

                Assert.Equal(1000000, id.Id);
                Assert.True(TBasicObjectId.AllocateObjectId().Id > 1000000);
            }
            finally { File.Delete(file); }
        }
    }
}
