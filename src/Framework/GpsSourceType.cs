namespace SelnoRa.Framework
{
    /// <summary>
    /// The kind of a GPS file, told by ConverterFactory.GetGpsSourceType and returned by
    /// TrackLibrarian.LoadFile.
    /// </summary>
    public enum GpsSourceType
    {
        /// <summary>Not a file the program reads.</summary>
        Unknown,
        /// <summary>A SelnoRa race file: the event and its tracks in XML.</summary>
        SelnoRaTTX,
        /// <summary>A SelnoRa race file zipped.</summary>
        SelnoRaTTZ,
        /// <summary>A raw track the program stored (CSV that begins with its trackee line).</summary>
        SelnoRaRts,
        /// <summary>A QStarz logger CSV file.</summary>
        QStarzCsv,
        /// <summary>A GPX file.</summary>
        Gpx,
        /// <summary>An NMEA 0183 log.</summary>
        Nmea,
        /// <summary>A Velocitek VCC file.</summary>
        Vcc,
        /// <summary>A Locosys GT-31 SBP file.</summary>
        Sbp,
    }
}
