/*
 * Console example that prints three levels of library DataTables: a flat list read once, then a
 * second list in which the "auðkenni" column of each row, as a string, selects a nested table
 * printed indented beneath it.
 */
using System;
using System.Data;
using ClassLibrary;

// Dæmi: prentar vörslustofnanir, afhendingar og kassa hverrar afhendingar með staðsetningu
class Program
{
    static void Main()
    {
        Console.WriteLine("Vörslustofnanir:");
        foreach (DataRow oRow in cVörslustofnun.sækjaVörslustofnanalista().Rows)
            Console.WriteLine("  {0} {1}", oRow["auðkenni"], oRow["opinbert_heiti"]);

        Console.WriteLine("Afhendingar:");
        foreach (DataRow oAfhending in cSkráning.sækjaSkráningarUndir(0).Rows)
        {
            Console.WriteLine("  {0} {1} ({2})", oAfhending["auðkenni"], oAfhending["heiti"], oAfhending["tímabil"]);
            // This inner query runs once for every outer row, so the number of queries grows with
            // the number of afhendingar.
            foreach (DataRow oKassi in cSkráning.sækjaKassaUndirAfhendinguJalvomex(oAfhending["auðkenni"].ToString()).Rows)
                Console.WriteLine("    {0} {1}: {2}", oKassi["auðkenni"], oKassi["kassi"], oKassi["staðsetning"]);
        }
    }
}
