/*
 * Works out the financial year, which runs April to March, and its first and last days from a
 * "yyyy-yyyy" string. It also loads and saves the API settings and login details as indented JSON
 * files in the working directory. The login file holds a list keyed by IRP. Loading and saving
 * also accept a file holding one bare object. Saving rewrites such a file as a list with entries
 * for IRP 1 and 2.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace BelteRio.API
{
  public static class Shared
  {
    /// <summary>
    /// The year rolls over in April. Any day from January to March of year Y gives "(Y-1)-Y", and
    /// April onward gives "Y-(Y+1)". For four-digit years the result is nine characters, which
    /// FYStartDate and FYEndDate need.
    /// </summary>
    public static string GetCurrFY()
    {
      return DateTime.Today.Month >= 4 ? DateTime.Today.Year.ToString() + "-" + (DateTime.Today.Year + 1).ToString() : (DateTime.Today.Year - 1).ToString() + "-" + DateTime.Today.Year.ToString();
    }

    public static DateTime FYStartDate(string strFY)
    {
      // The first four characters are taken as the start year. Input shorter than four characters
      // throws ArgumentOutOfRangeException, and non-digits throw FormatException.
      return DateTime.ParseExact("01/04/" + strFY.Substring(0, 4), "dd/MM/yyyy", null);
    }

    public static DateTime FYEndDate(string strFY)
    {
      // Reads characters 5 to 8, the part after the dash, so input must be at least nine
      // characters long. The result is midnight at the start of 31 March.
      return DateTime.ParseExact("31/03/" + strFY.Substring(5, 4), "dd/MM/yyyy", null);
    }

    public static eInvoiceAPISetting LoadAPISetting(string FileName = "E_InvoiceApiSetting.json")
    {
      // A missing file gives a new setting with every string member null instead of an error.
      // Unreadable or malformed JSON still throws.
      return !File.Exists(FileName) ? new eInvoiceAPISetting() : JsonConvert.DeserializeObject<eInvoiceAPISetting>(File.ReadAllText(FileName));
    }

    public static eInvoiceAPILoginDetails LoadAPILoginDetails(
      int SelIrp = 1,
      string FileName = "E_InvoiceApiLoginDetails.json")
    {
      if (File.Exists(FileName))
      {
        try
        {
          List<eInvoiceAPILoginDetails> ls = JsonConvert.DeserializeObject<List<eInvoiceAPILoginDetails>>(File.ReadAllText(FileName));
          // Find returns the first entry with a matching IRP. With no match, a new object carrying
          // only the requested IRP is returned.
          return ls.Any(e => e.IRP == SelIrp) ? ls.Find(e => e.IRP == SelIrp) : new eInvoiceAPILoginDetails() { IRP = SelIrp };
        }
        catch
        {
          // Reached when the text is not a JSON array, such as a single object. That one object
          // comes back stamped with SelIrp, so every IRP gets the same credentials.
          eInvoiceAPILoginDetails loginDetails = JsonConvert.DeserializeObject<eInvoiceAPILoginDetails>(File.ReadAllText(FileName));
          loginDetails.IRP = SelIrp;
          return loginDetails;
        }
      }
      else
        return new eInvoiceAPILoginDetails() { IRP = SelIrp };
    }

    public static void SaveAPISetting(
      eInvoiceAPISetting ApiSetting,
      string FileName = "E_InvoiceApiSetting.json")
    {
      File.WriteAllText(FileName, JsonConvert.SerializeObject(ApiSetting, Formatting.Indented));
    }

    public static void SaveAPILoginDetails(
      eInvoiceAPILoginDetails ApiLoginDetails,
      string FileName = "E_InvoiceApiLoginDetails.json")
    {
      List<eInvoiceAPILoginDetails> ls = null;
      try
      {
        // A missing file starts an empty list. A parse failure is swallowed and leaves ls null.
        ls = File.Exists(FileName) ? JsonConvert.DeserializeObject<List<eInvoiceAPILoginDetails>>(File.ReadAllText(FileName)) : new List<eInvoiceAPILoginDetails>();
      }
      catch
      {
      }
      // Reached only when the file exists, since a missing file gives an empty list. The stored
      // object is deserialized twice so IRP 1 and IRP 2 get separate instances with equal values.
      if (ls == null)
      {
        ls = new List<eInvoiceAPILoginDetails>();
        string jsonValue = File.ReadAllText(FileName);
        eInvoiceAPILoginDetails irp1LoginDetails = JsonConvert.DeserializeObject<eInvoiceAPILoginDetails>(jsonValue);
        eInvoiceAPILoginDetails irp2LoginDetails = JsonConvert.DeserializeObject<eInvoiceAPILoginDetails>(jsonValue);
        irp1LoginDetails.IRP = 1;
        ls.Add(irp1LoginDetails);
        irp2LoginDetails.IRP = 2;
        ls.Add(irp2LoginDetails);
      }
      // Replaces the entry with the same IRP or appends one. The whole list is then rewritten, so
      // entries for other IRPs are kept.
      if (!ls.Any(e => e.IRP == ApiLoginDetails.IRP))
        ls.Add(ApiLoginDetails);
      else
      {
        int index = ls.FindIndex(e => e.IRP == ApiLoginDetails.IRP);
        if (index != -1)
          ls[index] = ApiLoginDetails;
      }
      File.WriteAllText(FileName, JsonConvert.SerializeObject(ls, Formatting.Indented));
    }
  }
}
