/*
 * Stock and ordering data for one spare part. Defaults are empty or zero, except a 30-day lead
 * time, one replacement hour and a fixed currency code.
 */
using System;

namespace Peltemex.Core
{
    [Serializable]
    public class SparePartSpec : SpecBase<SparePartSpec>
    {
        public string   PartNumber             { get; set; } = "";
        public string   Description            { get; set; } = "";
        /// <summary>
        /// Minimum stock and reorder point both default to 0, and nothing here checks how they
        /// relate to each other.
        /// </summary>
        public int      MinimumStock           { get; set; } = 0;
        public int      ReorderPoint           { get; set; } = 0;
        public int      LeadTimeDays           { get; set; } = 30;
        public double   UnitCost               { get; set; } = 0.0;
        public string   Currency               { get; set; } = "KRW";
        public string   Supplier               { get; set; } = "";
        public string[] CompatibleEquipmentIds { get; set; } = Array.Empty<string>();
        public double   ReplacementHours       { get; set; } = 1.0;
    }
}
