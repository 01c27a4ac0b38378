/*
 * A list of report plugins. Its FindAll returns this collection type rather than List. GetByRegion
 * keeps plugins whose certificate regions contain the parent of the given region. It can also drop
 * those that contain master region -1000, which the inline comment marks. Each plugin's
 * CertificateDefinition and the region's Parrent must be non-null.
 */
using Reports.Interfaces;
using System;
using System.Collections.Generic;

using InterLayer.BaseClasses.Regions;
using System.Linq;

namespace Reports
{
    public class ReportPluginCollection : List<IReportPlugin>
    {
        public ReportPluginCollection()
        {
        }

        public ReportPluginCollection(IEnumerable<IReportPlugin> plugins)
        {
            AddRange(plugins);
        }

        public new ReportPluginCollection FindAll(Predicate<IReportPlugin> match)
        {
            return new ReportPluginCollection(base.FindAll(match));
        }

        public IEnumerable<IReportPlugin> GetByRegion(DataBaseRegion dataBaseRegion, bool excludeDevelopmentRegion)
        {
            var reports = this.Where(x => x.CertificateDefinition.InRegions.ContainsMasterRegion(dataBaseRegion.Parrent.Id)).ToList();

            //удалить документы для разработки
            if (excludeDevelopmentRegion)
            {
                var devCerts = reports.Where(x => x.CertificateDefinition.InRegions.ContainsMasterRegion(-1000));
                reports.RemoveAll(x => devCerts.Contains(x));
            }

            return reports;
        }
    }
}
