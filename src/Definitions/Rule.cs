namespace Definitions
{
    // One rule of the model XML (DralaLiaModel/Rules/Rule)
    public struct Rule
    {
        /// <summary>
        /// This is a mutable struct, so editing a copied Rule does not update the stored one.
        /// </summary>
        public string Tag;
        public string Description;
        public int Status;
        public string Logic;
    }
}
