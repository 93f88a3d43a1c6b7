namespace APPCIL
{
    /// <summary>
    /// Holds no state or members yet; constructing one has no effect beyond allocation.
    /// </summary>
    public class Deserializer
    {
        public Deserializer() { }
    }
}
