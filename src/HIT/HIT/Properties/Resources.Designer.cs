namespace HIT.Properties
{
    internal class Resources
    {
        internal static byte[] whitels => (byte[])new System.Resources.ResourceManager("HIT.Properties.Resources", typeof(Resources).Assembly).GetObject("whitels");
    }
}
