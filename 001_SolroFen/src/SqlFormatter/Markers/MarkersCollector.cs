/*
 * Keeps at most one Marker per location, keyed through LocationKey.From, so every stage that marks
 * an equal location writes into the same Marker.
 */
using Microsoft.SqlServer.Management.SqlParser.Parser;
using System.Collections.Generic;

namespace SolroFen.SqlFormatter.Markers
{
    /// <summary>
    /// Collects markers originated from preparation stages.
    /// </summary>
    public class MarkersCollector
    {
        private readonly IDictionary<LocationKey, Marker> _storage;

        /// <summary>
        /// Returns marker attachable to location, created if previously missing
        /// </summary>
        public Marker GetMarkerOrCreate(Location location)
        {
            var key = LocationKey.From(location);
            Marker marker;
            if (_storage.TryGetValue(key, out marker))
            {
                return marker;
            }

            // The new marker is stored before it is returned, so later calls with an equal key get
            // this same instance.
            _storage[key] = marker = new Marker();
            return marker;
        }

        public Marker GetMarkerOrDefault(Location location)
        {
            Marker marker;
            var key = LocationKey.From(location);
            if (_storage.TryGetValue(key, out marker))
            {
                return marker;
            }

            // Reads never add entries; an unknown location gets the shared empty Default.
            return Marker.Default;
        }

        public MarkersCollector()
        {
            _storage = new Dictionary<LocationKey, Marker>();
        }
    }
}
