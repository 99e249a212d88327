/*
 * Holds, for one section, a single entry per table: available and unavailable ITC, tables 4 to 11
 * and ITC reversal, each of its own type. Property names keep the underscores of the keys, such as
 * tbl7a_1 and tbl11_i_a_1. With default Json.NET settings a property's name is its JSON key, so
 * renaming one changes the key it reads and writes.
 */
namespace GspServer.Auto
{
    /// <summary>
    /// The details of a section that has one entry per table.
    /// </summary>
    public class Det_Obj
    {
        public Itcavl itcavl { get; set; }
        public Itcunavl itcunavl { get; set; }
        public Tbl4a tbl4a { get; set; }
        public Tbl4b tbl4b { get; set; }
        public Tbl4c tbl4c { get; set; }
        public Tbl5a tbl5a { get; set; }
        public Tbl5b tbl5b { get; set; }
        public Tbl6a tbl6a { get; set; }
        public Tbl6b tbl6b { get; set; }
        public Tbl6c tbl6c { get; set; }
        public Tbl7a1 tbl7a_1 { get; set; }
        public Tbl7b1 tbl7b_1 { get; set; }
        public Tbl8 tbl8 { get; set; }
        public Tbl9a tbl9a { get; set; }
        public Tbl9b tbl9b { get; set; }
        public Tbl9c tbl9c { get; set; }
        public Tbl10a tbl10a { get; set; }
        public Tbl10b tbl10b { get; set; }
        public Tbl11IA1 tbl11_i_a_1 { get; set; }
        public Tbl11IA2 tbl11_i_a_2 { get; set; }
        public Tbl11IB1 tbl11_i_b_1 { get; set; }
        public Tbl11IB2 tbl11_i_b_2 { get; set; }
        public Tbl11Ii tbl11_ii { get; set; }
        public Itcrev itcrev { get; set; }
    }
}
