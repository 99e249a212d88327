/*
 * A taxable value, its four tax amounts and the place of supply, with every amount a double.
 */
namespace GspServer.Auto
{
    public class Subtotal
    {
        public double txval { get; set; }
        public double iamt { get; set; }
        public double camt { get; set; }
        public double samt { get; set; }
        public double csamt { get; set; }
        public string pos { get; set; }
    }
}
