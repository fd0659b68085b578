/*
 * Classifies each device data source through three independent switch lookups: its data format,
 * the smart card source that an import source corresponds to, and its therapy category. The
 * methods share no state, and none throws. A source with no case gets Invalid from FormatType and
 * SourceCategoryType and comes back unchanged from MapImportDataSource. A new source has to be
 * listed in both FormatType and SourceCategoryType, because each switch is separate and a source
 * left out of one gets Invalid from it even when the other knows it.
 * DataModeSourceSpan.SourceCategory gets its category through SourceCategoryType.
 */
namespace Encore.TherapyData.DataContainer.Base
{
    /// <summary>
    /// Maps device data sources to their format types and source categories.
    /// </summary>
    public abstract class DeviceDataFormatType
    {
        /// <summary>
        /// Gets the format type of the given device data source.
        /// </summary>
        /// <param name="dataSource">The device data source.</param>
        /// <returns>The format type, or Invalid if the source is not known.</returns>
        internal static FormatTypes FormatType(DeviceDataSource dataSource)
        {
            // Sources not listed below, including UDF_Diagnostics, fall through to Invalid.
            FormatTypes formatType = FormatTypes.Invalid;

            // The three groups split by name prefix: EPImport sources are XML downloads, SC_CDB
            // sources are smart cards, and UDF sources are UDF. The exception is UDF_Diagnostics,
            // which has a category in SourceCategoryType but no format type here.
            switch (dataSource)
            {
                // EPImport_Synchrony and EPImport_SLOx count as XML downloads here, even though
                // MapImportDataSource gives neither of them a smart card counterpart.
                case DeviceDataSource.EPImport_Classic:
                case DeviceDataSource.EPImport_ClassicPlus:
                case DeviceDataSource.EPImport_Synchrony:
                case DeviceDataSource.EPImport_Sleep:
                case DeviceDataSource.EPImport_Sleep2:
                case DeviceDataSource.EPImport_Sleep3:
                case DeviceDataSource.EPImport_Auto:
                case DeviceDataSource.EPImport_Vent:
                case DeviceDataSource.EPImport_Vent2:
                case DeviceDataSource.EPImport_Vent3:
                case DeviceDataSource.EPImport_SLOx:
                    formatType = FormatTypes.XMLDeviceDataDownload;
                    break;

                case DeviceDataSource.SC_CDB1_2_4:
                case DeviceDataSource.SC_CDB9:
                case DeviceDataSource.SC_CDB3:
                case DeviceDataSource.SC_CDB7:
                case DeviceDataSource.SC_CDB8:
                case DeviceDataSource.SC_CDB6:
                case DeviceDataSource.SC_CDB10:
                case DeviceDataSource.SC_CDB13:
                case DeviceDataSource.SC_CDB12:
                case DeviceDataSource.SC_CDB14:
                    formatType = FormatTypes.SmartCard;
                    break;

                case DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_BasicCompliance:
                case DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_SuperCompliance:
                case DeviceDataSource.UDF_V2_Xpap_Family_FC2_BasicCompliance:
                case DeviceDataSource.UDF_V2_Xpap_Family_FC2_SuperCompliance:
                case DeviceDataSource.UDF_V2_Vent_Family_FC0:
                case DeviceDataSource.UDF_V2_AutoSV_Family_FC0:
                case DeviceDataSource.UDF_V2_Vent_Family_FC1_And_FC2:
                case DeviceDataSource.UDF_V2_Xpap_Family_FC4_BasicCompliance:
                case DeviceDataSource.UDF_V2_Xpap_Family_FC4_SuperCompliance:
                case DeviceDataSource.UDF_V2_Vent_Family_FC3:
                case DeviceDataSource.UDF_V2_Vent_Family_FC4:
                    formatType = FormatTypes.UDF;
                    break;
            }

            return formatType;
        }

        /// <summary>
        /// Maps an import data source to the equivalent smart card data source.
        /// </summary>
        /// <param name="dataSource">The device data source.</param>
        /// <returns>The mapped data source, or the given one if there is no mapping.</returns>
        internal static DeviceDataSource MapImportDataSource(DeviceDataSource dataSource)
        {
            // Starting from the input means that any source with no case below, including
            // EPImport_Synchrony, EPImport_SLOx and every non-import source, is returned as given.
            DeviceDataSource mappedSource = dataSource;

            // Each mapping keeps the source category and changes the format type from
            // XMLDeviceDataDownload to SmartCard. For example, EPImport_Sleep2 and SC_CDB8 are
            // both XpapSuper in SourceCategoryType, and EPImport_Vent3 and SC_CDB12 are both Vent.
            switch (dataSource)
            {
                case DeviceDataSource.EPImport_Classic:
                    mappedSource = DeviceDataSource.SC_CDB1_2_4;
                    break;

                case DeviceDataSource.EPImport_ClassicPlus:
                    mappedSource = DeviceDataSource.SC_CDB9;
                    break;

                case DeviceDataSource.EPImport_Sleep:
                    mappedSource = DeviceDataSource.SC_CDB7;
                    break;

                case DeviceDataSource.EPImport_Sleep2:
                    mappedSource = DeviceDataSource.SC_CDB8;
                    break;

                case DeviceDataSource.EPImport_Sleep3:
                    mappedSource = DeviceDataSource.SC_CDB13;
                    break;

                case DeviceDataSource.EPImport_Auto:
                    mappedSource = DeviceDataSource.SC_CDB3;
                    break;

                case DeviceDataSource.EPImport_Vent:
                    mappedSource = DeviceDataSource.SC_CDB6;
                    break;

                case DeviceDataSource.EPImport_Vent2:
                    mappedSource = DeviceDataSource.SC_CDB10;
                    break;

                case DeviceDataSource.EPImport_Vent3:
                    mappedSource = DeviceDataSource.SC_CDB12;
                    break;
            }

            return mappedSource;
        }

        /// <summary>
        /// Gets the source category of the given device data source.
        /// </summary>
        /// <param name="dataSource">The device data source.</param>
        /// <returns>The source category, or Invalid if the source is not known.</returns>
        internal static SourceCategories SourceCategoryType(DeviceDataSource dataSource)
        {
            // Invalid is returned for any source not listed below. Unlike FormatType, this switch
            // lists UDF_Diagnostics and gives it Diagnostics.
            SourceCategories category = SourceCategories.Invalid;

            switch (dataSource)
            {
                // EPImport_SLOx is the only source that reaches SLOximetry.
                case DeviceDataSource.EPImport_SLOx:
                    category = SourceCategories.SLOximetry;
                    break;

                case DeviceDataSource.SC_CDB1_2_4:
                case DeviceDataSource.EPImport_Classic:
                    category = SourceCategories.XpapClassic;
                    break;

                // Basic compliance UDF sources land in XpapClassicPlus here and super compliance
                // ones land in XpapSuper below, whatever their family code.
                case DeviceDataSource.SC_CDB9:
                case DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_BasicCompliance:
                case DeviceDataSource.EPImport_ClassicPlus:
                case DeviceDataSource.UDF_V2_Xpap_Family_FC2_BasicCompliance:
                case DeviceDataSource.UDF_V2_Xpap_Family_FC4_BasicCompliance:
                    category = SourceCategories.XpapClassicPlus;
                    break;

                case DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_SuperCompliance:
                case DeviceDataSource.SC_CDB3:
                case DeviceDataSource.SC_CDB7:
                case DeviceDataSource.SC_CDB8:
                case DeviceDataSource.EPImport_Sleep:
                case DeviceDataSource.EPImport_Sleep2:
                case DeviceDataSource.EPImport_Sleep3:
                case DeviceDataSource.EPImport_Auto:
                case DeviceDataSource.SC_CDB13:
                case DeviceDataSource.UDF_V2_Xpap_Family_FC2_SuperCompliance:
                case DeviceDataSource.UDF_V2_Xpap_Family_FC4_SuperCompliance:
                    category = SourceCategories.XpapSuper;
                    break;

                // EPImport_Synchrony and SC_CDB14 both land in Vent, though MapImportDataSource
                // does not link them, together with the AutoSV source and every Vent-family UDF
                // source.
                case DeviceDataSource.EPImport_Synchrony:
                case DeviceDataSource.EPImport_Vent:
                case DeviceDataSource.EPImport_Vent2:
                case DeviceDataSource.EPImport_Vent3:
                case DeviceDataSource.SC_CDB6:
                case DeviceDataSource.SC_CDB10:
                case DeviceDataSource.SC_CDB12:
                case DeviceDataSource.SC_CDB14:
                case DeviceDataSource.UDF_V2_Vent_Family_FC0:
                case DeviceDataSource.UDF_V2_AutoSV_Family_FC0:
                case DeviceDataSource.UDF_V2_Vent_Family_FC1_And_FC2:
                case DeviceDataSource.UDF_V2_Vent_Family_FC3:
                case DeviceDataSource.UDF_V2_Vent_Family_FC4:
                    category = SourceCategories.Vent;
                    break;

                // UDF_Diagnostics is the only source in the Diagnostics category.
                case DeviceDataSource.UDF_Diagnostics:
                    category = SourceCategories.Diagnostics;
                    break;
            }

            return category;
        }
    }
}
