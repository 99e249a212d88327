using System.Collections.Generic;

/// <summary>
/// Auto-Calc of GSTR3B auto-populated fields
/// Caution:
/// We do not take responsibility of cross checking with the value filled by taxpayer
/// GST Portal may a/c taxpayer's filled value as final & proceed further
/// And there could be a mismatch if we try to replicate the same algo
/// </summary>

namespace GspServer.Auto
{
    /// <summary>
    /// root
    /// </summary>
    public class GSTR3BAutoCalc
    {
        /// <summary>
        /// Standard Name of the field as per GST norms
        /// 
        /// </summary>
        public R3bautopop r3bautopop { get; set; }
    }

    /// <summary>
    /// Auto details:
    /// to be populated for: 
    /// GSTR 3b table 4 and 5 and 6
    /// </summary>
    public class Det_Lst
    {
        /// <summary>
        /// itcavl and itcunavl are single objects; every other member of this class is a list or
        /// one object per table.
        /// </summary>
        public Itcavl itcavl { get; set; }

        public Itcunavl itcunavl { get; set; }

        /// IMPORT OF GOODS ; Integrated tax
        /// Calculation: Table 3.2 trigger for negative
        public List<Tbl4a> tbl4a { get; set; }
       
        /// ITC in respect of import of SEZ goods
        /// Integrated tax
        /// Calculation: Table 3.5 trigger for negative
        public List<Tbl4b> tbl4b { get; set; }
       
        /// IGST ITC amount as per ECO-{evaluate if required: 68};
        /// Integrated tax
        /// Calculation: ISUP-01 trigger for negative
        public List<Tbl4c> tbl4c { get; set; }

        /// As declared by Taxpayers
        /// GSTR3B Table 5(a)
        public List<Tbl5a> tbl5a { get; set; }

        /// As declared by Taxpayers
        /// GSTR3B Table 5(b)
        public List<Tbl5b> tbl5b { get; set; }

        /// Comes from RET-2A
        /// As declared by Taxpayers
        /// GSTR3B Table 6(c)
        public List<Tbl6c> tbl6c { get; set; }

        /// Invoice-wise or Bill-wise details of the reversal
        /// Based on Electronic Liability Register
        public List<Tbl7a1> tbl7a_1 { get; set; }

        /// Invoice-wise or Bill-wise details of the reclaim
        /// Based on Electronic Liability Register
        public List<Tbl7b1> tbl7b_1 { get; set; }

        /// Invoice-wise or Bill-wise details of the liability
        /// Based on Electronic Liability Register
        /// 9(A)
        public List<Tbl9a> tbl9a { get; set; }
        
        /// Invoice-wise or Bill-wise details of the liability
        /// Based on Electronic Liability Register
        /// 9(B)
        public List<Tbl9b> tbl9b { get; set; }
       
        /// Invoice-wise or Bill-wise details of the liability
        /// Based on Electronic Liability Register
        /// 9(C)
        public List<Tbl9c> tbl9c { get; set; }

        /// as per ITC reversal or reclaim table
        /// 10(A)(e)/(i)
        /// Challan-wise as per Electronic Liability Register
        //// FOR IGST:
        /// Challan should mention
        /// 1. ITC REVERSAL and 
        /// 2. ITC RECLAIM
        public List<Tbl10a> tbl10a { get; set; }

        /// as per ITC reversal or reclaim table
        /// 10(B)(e)/(i)
        /// Challan-wise as per Electronic Liability Register
        //// FOR CGST:
        /// Challan should mention
        /// 1. ITC REVERSAL and 
        /// 2. ITC RECLAIM
        public List<Tbl10b> tbl10b { get; set; }

        /// Table 11
        /// sec 50 (1) Interest on delayed clmd RCM
        public List<Tbl11IA1> tbl11_i_a_1 { get; set; }
        
        /// Table 11
        /// sec 50 (1) Interest on delayed clmd RCM
        /// {non-existant two lines maintained as blank} ;
        /// Cahllan (ILR)-wise detail
        /// based on ILR-Challan
        /// 14(A)
        public List<Tbl11IA2> tbl11_i_a_2 { get; set; }

        /// Table 11
        /// sec 50 (1) Interest on delayed clmd RCM
        public List<Tbl11IB1> tbl11_i_b_1 { get; set; }

        /// Table 11
        /// sec 50 (1) Interest on delayed clmd RCM
        /// {non-existant two lines maintained as blank} ;
        /// Cahllan (ILR)-wise detail
        /// based on ILR-Challan
        /// 14(B)
        public List<Tbl11IB2> tbl11_i_b_2 { get; set; }

       
        /// Table 12
        /// GST TEE
        public List<Tbl11Ii> tbl11_ii { get; set; }
        
        /// Table 13
        /// Taxable person to change following fields in FORM GSTR-3B from ARN
        /// this comes from RET 2A
        /// 3.2 GSTRf
        /// 3.2
        public List<Tbl6a> tbl6a { get; set; }

        /// Table 13
        /// Taxable person to change following fields in FORM GSTR-3B from ARN
        /// this comes from RET 2A
        /// 3.2 GSTR
        public List<Tbl6b> tbl6b { get; set; }

        /// Table 13
        /// Taxable person to change following fields in FORM GSTR-3B from ARN
        /// this comes from RET 2A
        /// 3.1(a)
        public List<Tbl8> tbl8 { get; set; }


        // REFUND
        /// Table 14
        /// Taxesp paid for previous tax periods
        /// Carry fwd tax for current Tax periods
        /// Of current tax period 9(A)
        public Itcrev itcrev { get; set; }
    }

    /// <summary>
    /// GSTR3B - Table 3.1(a)
    /// </summary>
    public class Isup31d
    {
        /// <summary>
        /// Each 3.1 and 4.x section pairs one Subtotal with a Det_Obj; only the 3.2 sections use a
        /// list of subtotals with a Det_Lst.
        /// </summary>
        public Subtotal subtotal { get; set; }
        public Det_Obj det { get; set; }
    }

    /// <summary>
    /// 'Table 3.5'
    /// </summary>
    public class Tbl4b
    {
        /// <summary>
        /// Taxable value
        /// </summary>
        public double txval { get; set; }
    }

    /// <summary>
    /// reversal of credit like E.liability/
    /// electr liability available in GSTN - Invoice-wise or Bill-wise details of the reclaim is furnished.
    /// </summary>
    public class Tbl7b1
    {
        /// <summary>
        /// Taxable value
        /// </summary>
        public double txval { get; set; }

        /// <summary>
        /// Integrated Tax
        /// </summary>
        public double iamt { get; set; }

        /// <summary>
        /// CESS
        /// </summary>
        public double csamt { get; set; }

        /// <summary>
        /// Place Of Supply CODE
        /// </summary>
        public string pos { get; set; }


    }

    /// <summary>
    /// GSTR3B - Table 3.1(a)
    /// </summary>
    public class Osup31a
    {
        public Subtotal subtotal { get; set; }
        public Det_Obj det { get; set; }
    }

    /// <summary>
    /// GSTR3B - Table 3.1(b)
    /// </summary>
    public class Osup31b
    {
        public Subtotal subtotal { get; set; }
        public Det_Obj det { get; set; }
    }
    
    /// <summary>
    /// 'Table 8'
    /// 9(A) --Interest on delayed ITC clmd RCM
    /// </summary>
    public class Tbl8
    {
        /// <summary>
        /// Taxable value
        /// </summary>
        public double txval { get; set; }
    }

    /// <summary>
    /// GSTR3B - Table 3.1(c)
    /// </summary>
    public class Osup31c
    {
        public Subtotal subtotal { get; set; }
        public Det_Obj det { get; set; }
    }

    /// <summary>
    /// GSTR3B - Table 3.1(e)
    /// </summary>
    public class Osup31e
    {
        public Subtotal subtotal { get; set; }
        public Det_Obj det { get; set; }
    }

    /// <summary>
    /// GSTR3B - Inter-State supplies Table 3.2 
    /// </summary>
    public class InterSup
    {
        /// <summary>
        /// Each 3.2 part is kept as its own object so unregistered, composition and UIN supplies
        /// stay separate.
        /// </summary>
        public OsupUnreg32 osup_unreg_3_2 { get; set; }
        public OsupComp32 osup_comp_3_2 { get; set; }
        public OsupUin32 osup_uin_3_2 { get; set; }
    }

    /// <summary>
    /// GSTR3B - Table 3.2(a)
    /// </summary>
    public class OsupUnreg32
    {
        /// <summary>
        /// A list, so one subtotal per entry can be held instead of a single total; null when
        /// nothing is reported.
        /// </summary>
        public List<Subtotal> subtotal { get; set; }
        /// <summary>
        /// Det_Lst reuses the full auto-populated detail shape, so most of its tables are left null
        /// here.
        /// </summary>
        public Det_Lst det { get; set; }
    }

    /// <summary>
    /// GSTR3B - Table 3.2(b)
    /// </summary>
    public class OsupComp32
    {
        public List<Subtotal> subtotal { get; set; }
        public Det_Lst det { get; set; }
    }

    /// <summary>
    /// GSTR3B - Table 3.2(c)
    /// </summary>
    public class OsupUin32
    {
        public List<Subtotal> subtotal { get; set; }
        public Det_Lst det { get; set; }
    }

    /// <summary>
    /// GSTR3B - Table 4.1(a)
    /// </summary>
    public class Itc4a1
    {
        public Subtotal subtotal { get; set; }
        public Det_Obj det { get; set; }
    }

    /// <summary>
    /// GSTR3B - Table 4.1(c)
    /// </summary>
    public class Itc4a3
    {
        public Subtotal subtotal { get; set; }
        public Det_Obj det { get; set; }
    }

    /// <summary>
    /// GSTR3B - Table 4.1(d)
    /// </summary>
    public class Itc4a4
    {
        public Subtotal subtotal { get; set; }
        public Det_Obj det { get; set; }
    }

    /// <summary>
    /// GSTR3B - Table 4.1(e)
    /// </summary>
    public class Itc4a5
    {
        public Subtotal subtotal { get; set; }
        public Det_Obj det { get; set; }
    }

    /// <summary>
    /// GSTR3B - Table 4.2(b)
    /// Imports of goods(intrastate)
    /// </summary>
    public class Itc4b2
    {
        public Subtotal subtotal { get; set; }
        /// <summary>
        /// Det_Obj, not Det_Lst, as in the other 4.x and 3.1 sections.
        /// </summary>
        public Det_Obj det { get; set; }
    }
}
