/*
 * Wraps two embedded Crystal Reports templates, the bill's regular page and its last page, as
 * strongly typed report classes. Each report class names its .rpt resource and exposes the
 * template's first five sections by position. Section3 is therefore the section that the print
 * code fills through index 2. Each cached companion implements ICachedReport, so the Crystal
 * report source can build a fresh report on demand through CreateReport and cache it with fixed
 * settings.
 */
namespace AAMSClnReport.Bill
{
    using System;
    using CrystalDecisions.CrystalReports.Engine;
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using System.Drawing;
    
    
    /// <summary>
    /// Template for every page but the last; BillMainReportPrinter.GetReport builds a new one each
    /// time a run of non-last pages starts.
    /// </summary>
    public class BillCrystalReport : ReportClass
    {
        public BillCrystalReport()
        {
        }
        
        /// <summary>
        /// The setter ignores its value, so the resource name is always BillCrystalReport.rpt.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "BillCrystalReport.rpt";
            }
            set
            {
            }
        }
        
        /// <summary>
        /// These attributes hide the property from property grids and from designer serialization;
        /// each SectionN reads ReportDefinition.Sections at index N-1 on every call.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }
    
    
    /// <summary>
    /// Lets the report source create and cache BillCrystalReport instances; its settings are fixed,
    /// and every setter discards the assigned value.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedBillCrystalReport : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedBillCrystalReport()
        {
        }
        
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Uses the library's default cache timeout constant.
        /// </summary>
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Each call returns a new report that carries this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            BillCrystalReport report = new BillCrystalReport();
            report.Site = this.Site;
            return report;
        }
        
        /// <summary>
        /// No custom cache key is built; null is returned for every request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
    
    /// <summary>
    /// Template for the last page only, built by GetLastReport; it exposes the same five section
    /// accessors as the regular page.
    /// </summary>
    public class BillCrystalReportLastPage : ReportClass
    {
        public BillCrystalReportLastPage()
        {
        }
        
        /// <summary>
        /// The setter is ignored; the name is always BillCrystalReportLastPage.rpt.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "BillCrystalReportLastPage.rpt";
            }
            set
            {
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }
    
    
    /// <summary>
    /// Same fixed caching settings as CachedBillCrystalReport, applied to the last-page template.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedBillCrystalReportLastPage : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedBillCrystalReportLastPage()
        {
        }
        
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Returns a new last-page report sharing this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            BillCrystalReportLastPage report = new BillCrystalReportLastPage();
            report.Site = this.Site;
            return report;
        }
        
        /// <summary>
        /// Returns null, so no customized key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
