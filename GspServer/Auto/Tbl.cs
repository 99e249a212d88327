namespace GspServer.Auto
{
    // The GSTR-1 and GSTR-2 tables that the auto-calculated amounts come from; each carries the
    // amounts of a Subtotal.
    public class Itcavl : Subtotal { }
    public class Itcunavl : Subtotal { }
    public class Itcrev : Subtotal { }
    public class Tbl4a : Subtotal { }
    public class Tbl4c : Subtotal { }
    public class Tbl5a : Subtotal { }
    public class Tbl5b : Subtotal { }
    public class Tbl6a : Subtotal { }
    public class Tbl6b : Subtotal { }
    public class Tbl6c : Subtotal { }
    public class Tbl7a1 : Subtotal { }
    public class Tbl9a : Subtotal { }
    public class Tbl9b : Subtotal { }
    public class Tbl9c : Subtotal { }
    public class Tbl10a : Subtotal { }
    public class Tbl10b : Subtotal { }
    public class Tbl11IA1 : Subtotal { }
    public class Tbl11IA2 : Subtotal { }
    public class Tbl11IB1 : Subtotal { }
    public class Tbl11IB2 : Subtotal { }
    public class Tbl11Ii : Subtotal { }
}
