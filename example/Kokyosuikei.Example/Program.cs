using System;
using System.Data;
using Kokyosuikei.Entity.Table;
using Kokyosuikei.Wcf;

namespace Kokyosuikei.Example
{
    /// <summary>
    /// A caller of the back end, as a screen uses it: set the context, save the road areas of the
    /// sample operator, read them back and print the road renewal estimate.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();

            Process.DBFile = "kokyosuikei";
            Process.jigyosyaID = "J0001";
            Process.kanriSyubetsuID = "001";
            Process.chosaNendo = 2020;
            Process process = new Process();

            // unit prices of the survey year from the templates (rows the year already holds are kept; a second run adds nothing)
            Console.WriteLine("UpdateTankaAllData: " + process.UpdateTankaAllData(2020, "EXAMPLE"));

            // the road area sheet: one row per operator, type and year
            T501_Road_Soryo soryo = process.GetRoadSoryoData(2020);
            T501_Road_Soryo.T501_Road_SoryoRow row = soryo._T501_Road_Soryo.Count > 0 ? soryo._T501_Road_Soryo[0] : soryo._T501_Road_Soryo.NewT501_Road_SoryoRow();
            row["JIGYOSYA_ID"] = Process.jigyosyaID;
            row["KANRI_SYUBETSU_CD"] = Process.kanriSyubetsuID;
            row["CHOSA_NENDO"] = Process.chosaNendo;
            row["IPAN_MENSEKI"] = 1500000m;
            row["JITENHOKOSYA_MENSEKI"] = 200000m;
            if (row.RowState == DataRowState.Detached)
            {
                soryo._T501_Road_Soryo.AddT501_Road_SoryoRow(row);
            }
            Console.WriteLine("UpdateRoadSoryoData: " + process.UpdateRoadSoryoData(soryo, new X501_Road_Soryo(), "EXAMPLE"));

            T501_Road_Soryo saved = process.GetRoadSoryoData(2020);
            Console.WriteLine("IPAN_MENSEKI {0:N0} m2, JITENHOKOSYA_MENSEKI {1:N0} m2",
                saved._T501_Road_Soryo[0]["IPAN_MENSEKI"], saved._T501_Road_Soryo[0]["JITENHOKOSYA_MENSEKI"]);

            // road renewal estimate (100 million yen a year)
            decimal sogaku = 0, seibiPer1 = 0;
            DataSet graph = process.GetRoadSuikeiGraphData(2020, ref sogaku, ref seibiPer1, false);
            foreach (DataRow g in graph.Tables[0].Rows)
            {
                Console.WriteLine("{0:0} {1,-8} {2,8:0.00}", g["NENDO"], g["X_NENDO"], g["GOKEI"]);
            }
            Console.WriteLine("total {0:0.00}, per year {1:0.00}", sogaku, seibiPer1);
        }
    }
}
