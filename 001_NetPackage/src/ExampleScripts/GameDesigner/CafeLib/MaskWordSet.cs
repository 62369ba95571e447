/*
 * Partial MaskwordLibrary with an id, a name and a private reference to another MaskwordLibrary,
 * set through SetData.
 */
namespace Cafe.Model
{  
    public partial class MaskwordLibrary
    {
        public MaskwordLibrary.ID Id { get; set; }
        public string Name { get; set; }

        private MaskwordLibrary data;
        public void SetData(MaskwordLibrary data)
        {
            this.data = data;
        }
    }
}
