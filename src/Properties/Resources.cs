namespace Service.Properties
{
    internal class Resources
    {
        // Blank placeholder for the save button's image.
        internal static System.Drawing.Bitmap save
        {
            get
            {
                return new System.Drawing.Bitmap(16, 16);
            }
        }
    }
}
