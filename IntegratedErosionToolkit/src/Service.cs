/*
 * Sends requests to remote soil, climate, zone, location and catalog services and turns their JSON
 * replies into the toolkit's model objects or out values. Each method builds a body of a metainfo
 * object plus a parameter array of name/value objects, posts it with a fresh MyRestClient to an
 * endpoint taken from the shared static urls, and reports its outcome through an IETResult. Most
 * methods catch exceptions and turn them into an IETResult error message rather than letting them
 * reach the caller. The soil and climate lookups retry by widening or moving the search area until
 * data is found or a pass limit is reached. The catalog loaders append into lists the caller owns,
 * and some also return a sorted copy.
 */
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntegratedErosionToolkit
{
    class Service
    {
        /// <summary>
        /// Shared by all methods here. Request and response bodies are logged at Debug level, while
        /// most failures are logged at Error.
        /// </summary>
        private static NLog.Logger LOGGER = NLog.LogManager.GetCurrentClassLogger();

        public static Settings settings;
        /// <summary>
        /// Holds the endpoint for each service call, so it must be assigned before the service
        /// methods run. If it is null when a call inside a try block reads it, the catch turns that
        /// into the method's generic failure message.
        /// </summary>
        public static URLs urls;

        // REST Services
        public static IETResult getSoils(AoA aoa)
        {
            // Fills aoa.mapUnits through getSoilData and sends up to ten requests. After the
            // first, each request uses a shape grown by one more mile. If aoa.mapUnits already
            // holds entries, the loop never runs and a success result is returned with no request
            // sent.
            IETResult rslt = new IETResult();

            try
            {
                IPolygon polygon = aoa.feature.Shape as IPolygon;
                // The acre limit is checked once, on the shape as drawn. Later buffered shapes are
                // not measured again. For example, a 12,000-acre polygon returns the error below
                // and no request is sent.
                double esriArea = Calculation.getESRIArea(polygon);
                if (esriArea > 10000)
                {
                    rslt.error = true;
                    rslt.e_message = "IET is only able to load soil data for polygons less than 10,000 acres. Your polygon was " + esriArea.ToString("N2") + " acres. Please change your selection and try again.";
                }

                if (!rslt.error)
                {
                    var attempt = 0;
                    // The loop ends as soon as any map unit has been added or after ten passes. A
                    // transport failure leaves the loop early through the break below.
                    while (aoa.mapUnits.Count == 0 && attempt < 10)
                    {
                        attempt++;
                        RequestBuilder builder = new RequestBuilder();
                        ESRI.ArcGIS.esriSystem.JSONObject soilReq = builder.soilRequest(polygon);
                        LOGGER.Debug("SOIL REQUEST: " + soilReq.ToJSONString());
                        MyRestClient client = new MyRestClient();
                        // The result of this call replaces the one created above. From here on it
                        // carries either the transport error or a fresh success state.
                        rslt = client.restcall(Service.urls.soil_url, soilReq.ToJSONString());
                        if (!rslt.error)
                        {
                            JSONObject result = client.esriResponse();
                            LOGGER.Debug("SOIL RESPONSE: " + result.ToJSONString());
                            string status;
                            IJSONObject meta = new JSONObject();
                            IJSONArray results = new JSONArray();

                            // These reads fill meta and results from the reply's metainfo object
                            // and results array. The status string then comes from metainfo.
                            result.TryGetValueAsObject("metainfo", out meta);
                            result.TryGetValueAsArray(Constants.KEY_RESULTS, out results);
                            meta.TryGetValueAsString("status", out status);

                            if (!rslt.error)
                            {
                                // When the map unit list is still empty, this error is discarded
                                // at the reset further down and the request is retried with a
                                // wider shape. The "Failed" message therefore reaches the caller
                                // only through the catch path.
                                if (status == "Failed")
                                {
                                    LOGGER.Error("Error loading soils");
                                    rslt.error = true;
                                    rslt.e_message = "Error Processing soils.  See logs for more details.";
                                }
                                if (!rslt.error)
                                {
                                    LOGGER.Debug("Soils service has finished");
                                    // getSoilData drops map units that have no components. A reply
                                    // made only of such units counts as finding nothing and
                                    // triggers another widening pass.
                                    getSoilData(aoa, results);
                                    LOGGER.Debug("Map units found with soils: " + aoa.mapUnits.Count.ToString());
                                }
                            }

                            //try expanding polygon
                            if (aoa.mapUnits.Count == 0)
                            {
                                // The buffer is applied to the already buffered shape, so growth
                                // accumulates. Pass two sends the shape grown by one mile, pass
                                // three by two miles, and the tenth request goes out grown by nine
                                // miles.
                                polygon = Utils.bufferPolygon(polygon, 1609.34); //1 mile
                                // Resetting the result clears any status error from this pass. The
                                // check after the loop can then tell exhaustion of the ten passes
                                // apart from a transport failure.
                                rslt = new IETResult();
                            }
                        }
                        else
                        {
                            // A transport error stops all retries and is returned as is. Nothing
                            // further is buffered or sent.
                            break;
                        }
                    }
                    // Ten passes that end without map units and without a transport error report
                    // no soil within 10 miles, matching ten one-mile expansions.
                    if (attempt == 10 && aoa.mapUnits.Count == 0 && !rslt.error)
                    {
                        rslt.error = true;
                        rslt.e_message = "Unable to find a valid soil within 10 miles.";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the geometry, request or parsing calls lands here. Map units
                // already appended to aoa before the exception stay there.
                LOGGER.Error(ex.ToString());
                rslt.error = true;
                rslt.e_message = "Soils failed to load";
            }
            return rslt;
        }

        /// <summary>
        /// Parses the soil results array and appends map units to aoa.mapUnits. Element 0 carries
        /// the total valid percentage under the value key, and element 1 carries the array of map
        /// units. Each map unit, component and horizon is itself an array of name/value entries
        /// that Utils.JarraytoDictionary turns into a dictionary before fields are read by key.
        /// </summary>
        private static void getSoilData(AoA aoa, ESRI.ArcGIS.esriSystem.IJSONArray result)
        {
            IJSONObject meta_object;
            
            result.TryGetValueAsObject(0, out meta_object);
            double total_valid_pct;
            // This total becomes the divisor for every map unit's area in the loop below.
            meta_object.TryGetValueAsDouble(Constants.KEY_VALUE, out total_valid_pct);

            IJSONObject value_object = new JSONObject();
            result.TryGetValueAsObject(1, out value_object);
            IJSONArray muarray = new JSONArray();
            value_object.TryGetValueAsArray(Constants.KEY_VALUE, out muarray);
            for (int i = 0; i < muarray.Count; i++)
            {
                IJSONArray muj = new JSONArray();
                muarray.TryGetValueAsArray(i, out muj);
                Dictionary<string, JSONObject> muarr = Utils.JarraytoDictionary(muj);
                string mukey, muname, musym;
                double area;
                Utils.getValuefromJSONDictionary(muarr, Constants.KEY_MUKEY, out mukey);
                Utils.getValuefromJSONDictionary(muarr, Constants.KEY_MUNAME, out muname);
                Utils.getValuefromJSONDictionary(muarr, Constants.KEY_MUSYM, out musym);
                Utils.getValuefromJSONDictionary(muarr, Constants.KEY_AREA, out area);
                IJSONArray comparray = new JSONArray();
                Utils.getValuefromJSONDictionary(muarr, Constants.KEY_COMPONENTS, out comparray);
                // The stored area is a share of the valid total, not the raw value. For example,
                // an area of 30 with a total of 60 gives 0.5.
                MapUnit mu = new MapUnit(mukey, muname, musym, area / total_valid_pct);
                for (int j = 0; j < comparray.Count; j++)
                {
                    IJSONArray compj = new JSONArray();
                    comparray.TryGetValueAsArray(j, out compj);
                    Dictionary<string, JSONObject> comparr = Utils.JarraytoDictionary(compj);
                    string cokey, compname;
                    double percent, tfactor, slope, length;
                    Utils.getValuefromJSONDictionary(comparr, Constants.KEY_COKEY, out cokey);
                    Utils.getValuefromJSONDictionary(comparr, Constants.KEY_COMPNAME, out compname);
                    Utils.getValuefromJSONDictionary(comparr, Constants.KEY_T_FACTOR, out tfactor);
                    Utils.getValuefromJSONDictionary(comparr, Constants.KEY_SLOPE_R, out slope);
                    Utils.getValuefromJSONDictionary(comparr, Constants.KEY_LENGTH_R, out length);
                    Utils.getValuefromJSONDictionary(comparr, Constants.KEY_AREA_PCT, out percent);
                    double kfactor, frag, sand, hzdept, om;
                    IJSONArray waterhorizons = new JSONArray();
                    IJSONArray windhorizons = new JSONArray();
                    // Each component has separate lists of water and wind horizons. Only the first
                    // entry of each list is read below.
                    Utils.getValuefromJSONDictionary(comparr, Constants.KEY_WATER_HORIZONS, out waterhorizons);
                    Utils.getValuefromJSONDictionary(comparr, Constants.KEY_WIND_HORIZONS, out windhorizons);
                    IJSONArray waterhorizon = new JSONArray();
                    IJSONArray windhorizon = new JSONArray();
                    waterhorizons.TryGetValueAsArray(0, out waterhorizon);
                    windhorizons.TryGetValueAsArray(0, out windhorizon);
                    Dictionary<string, JSONObject> waterhor1 = Utils.JarraytoDictionary(waterhorizon);
                    // K factor and fragment values come from the first water horizon only.
                    Utils.getValuefromJSONDictionary(waterhor1, Constants.KEY_K_FACTOR, out kfactor);
                    Utils.getValuefromJSONDictionary(waterhor1, Constants.KEY_FRAG, out frag);
                    Dictionary<string, JSONObject> windhor1 = Utils.JarraytoDictionary(windhorizon);
                    // Sand is taken from the component itself, not from a horizon. Organic matter
                    // comes from the first wind horizon.
                    Utils.getValuefromJSONDictionary(comparr, Constants.KEY_SANDTOTAL_R, out sand);
                    Utils.getValuefromJSONDictionary(windhor1, Constants.KEY_HZDEPT_R, out hzdept);
                    Utils.getValuefromJSONDictionary(windhor1, Constants.KEY_OM_R, out om);
                    // The Soil constructor is positional. Keep this order when adding fields:
                    // name, key, percent, K, T, sand, length, slope, fragment, organic matter.
                    Soil soil = new Soil(compname, cokey, percent, kfactor, tfactor, sand, length, slope, frag, om);
                    mu.soilComponents.Add(soil);
                }
                // A map unit with no components is discarded. This is why getSoils can still see
                // an empty list after a successful reply.
                if (mu.soilComponents.Count > 0) aoa.mapUnits.Add(mu);
            }
        }

        /// <summary>
        /// Asks the climate service for the area's centroid. When the service reports an error, it
        /// steps one mile east and tries again, up to fifty requests. On success it adds exactly
        /// one climate path to climates and records the coordinate used on
        /// currentAoA.climateLocation.
        /// </summary>
        public static IETResult getClimate(AoA currentAoA, out List<string> climates)
        {
            IETResult rslt = new IETResult();
            climates = new List<string>();
            try
            {
                // The first request uses these centroid coordinates. After the first shift, lat
                // and lng are overwritten from pt, so pt and these two values move together.
                double lat = currentAoA.getCentroid().Latitude;
                double lng = currentAoA.getCentroid().Longitude;
                IPoint pt = Utils.getCentroidPoint(currentAoA.feature.Shape as IPolygon);
                int attempt = 0;
                // One client is reused for all attempts. esriResponse is read right after each
                // call, so it reflects the latest reply.
                MyRestClient client = new MyRestClient();
                do
                {
                    attempt++;
                    RequestBuilder builder = new RequestBuilder();
                    JSONObject climateReq = builder.climateRequest(lat, lng);
                    LOGGER.Debug("CLIMATE REQUEST: " + climateReq.ToJSONString());
                    // A transport error does not shift the point. The loop continues because
                    // rslt.error is true, and the next pass repeats the same coordinates.
                    rslt = client.restcall(Service.urls.climate_url, climateReq.ToJSONString());
                    if (!rslt.error)
                    {
                        JSONObject result = client.esriResponse();
                        LOGGER.Debug("CLIMATE RESPONSE: " + result.ToJSONString());
                        // Only an error reported inside the reply body leads to the eastward step.
                        // This check is what tells a service-side failure apart from a usable
                        // answer.
                        rslt = Utils.checkResponseError(result);
                        if (!rslt.error)
                        {
                            IJSONArray results = new JSONArray();

                            IJSONObject meta = new JSONObject();
                            result.TryGetValueAsArray(Constants.KEY_RESULTS, out results);
                            Dictionary<string, JSONObject> resdict = Utils.JarraytoDictionary(results);
                            string climate;
                            Utils.getValuefromJSONDictionary(resdict, Constants.KEY_CLIMATE, out climate);
                            string[] delimit = climate.Split('/');
                            // Keeps the part after "USA/" and drops the ".xml" suffix. For
                            // example, a value ending in "USA/IA/zone.xml" becomes "IA/zone".
                            string path = climate.Substring(climate.IndexOf("USA/") + 4);
                            climates.Add(path.Replace(".xml", ""));
                            // This records the coordinate that produced the climate. Success on
                            // attempt k used a point shifted k−1 miles east, so it can be up to 49
                            // miles from the centroid.
                            currentAoA.climateLocation = new GeoCoordinate(lat, lng);
                        }
                        else
                        {
                            // QueryCoords returns X then Y, so X goes into lng and Y into lat. The
                            // next request is sent from the shifted position.
                            pt = Utils.shiftCoordinate(pt, "east", 1609.34);
                            pt.QueryCoords(out lng, out lat); //go east incrementally
                        }
                    }
                }
                while (rslt.error && attempt < 50); //attempt 50 miles out
                // Fifty attempts without a climate override the result and report failure.
                if (attempt == 50 && rslt.error)
                {
                    rslt.error = true;
                    rslt.e_message = "Unable to find valid climate within 50 miles of your location.";
                }
            }
            catch (Exception ex)
            {
                // An exception from any step ends the retries at once. climates may then be empty.
                LOGGER.Error(ex.ToString());
                rslt.error = true;
                rslt.e_message = "Climates failed to load";
            }
            return rslt;
        }

        /// <summary>
        /// A single lookup with no retry. The body holds an empty metainfo object and a parameter
        /// array with latitude and longitude name/value entries. cmz stays empty unless the call
        /// succeeds.
        /// </summary>
        public static IETResult getCMZ(double lat, double lng, out string cmz)
        {
            IETResult rslt = new IETResult();
            cmz = "";
            // The request is built outside the try block, so an exception while building it
            // reaches the caller rather than the catch below.
            JSONObject gateway = new JSONObject();
            JSONObject meta = new JSONObject();
            JSONArray s_array = new JSONArray();
            JSONObject olat = new JSONObject();
            JSONObject olng = new JSONObject();
            {
                olat.Add(Constants.KEY_NAME, "latitude");
                olat.Add(Constants.KEY_VALUE, lat);
                s_array.Add(olat);

                olng.Add(Constants.KEY_NAME, "longitude");
                olng.Add(Constants.KEY_VALUE, lng);
                s_array.Add(olng);

                gateway.Add(Constants.KEY_META, meta);
                gateway.Add(Constants.KEY_PARAMS, s_array);
            }
            LOGGER.Debug("CMZ REQUEST: " + gateway.ToJSONString());
            MyRestClient client = new MyRestClient();
            try
            {
                rslt = client.restcall(urls.cmz_url, gateway.ToJSONString());

                if (!rslt.error)
                {
                    JSONObject result = client.esriResponse();
                    LOGGER.Debug("CMZ RESPONSE: " + result.ToJSONString());
                    IJSONArray results = new JSONArray();
                    result.TryGetValueAsArray(Constants.KEY_RESULTS, out results);
                    Dictionary<string, JSONObject> resdict = Utils.JarraytoDictionary(results);
                    // The zone is read from the results array by the literal key "cmz" after
                    // converting the name/value entries to a dictionary.
                    Utils.getValuefromJSONDictionary(resdict, "cmz", out cmz);
                }
            }
            catch (Exception ex)
            {
                // This failure is logged only at Debug level, unlike most other methods here,
                // which use Error.
                LOGGER.Debug("CMZ lookup failed. \n" + ex.ToString());
                rslt.error = true;
                rslt.e_message = "CMZ lookup failed.";
            }
            return rslt;
        }

        /// <summary>
        /// Uses the same request layout and single-call flow as getCMZ. Both out strings start
        /// empty and are filled only when the call succeeds.
        /// </summary>
        public static IETResult getStateAndCounty(double lat, double lng, out string state, out string county)
        {
            IETResult rslt = new IETResult();
            state = "";
            county = "";
            JSONObject gateway = new JSONObject();
            JSONObject meta = new JSONObject();
            JSONArray s_array = new JSONArray();
            JSONObject olat = new JSONObject();
            JSONObject olng = new JSONObject();
            {
                olat.Add(Constants.KEY_NAME, "latitude");
                olat.Add(Constants.KEY_VALUE, lat);
                s_array.Add(olat);

                olng.Add(Constants.KEY_NAME, "longitude");
                olng.Add(Constants.KEY_VALUE, lng);
                s_array.Add(olng);

                gateway.Add(Constants.KEY_META, meta);
                gateway.Add(Constants.KEY_PARAMS, s_array);
            }
            LOGGER.Debug("STATE AND COUNTY REQUEST: " + gateway.ToJSONString());
            MyRestClient client = new MyRestClient();
            try
            {
                rslt = client.restcall(urls.state_county_url, gateway.ToJSONString());

                if (!rslt.error)
                {
                    JSONObject result = client.esriResponse();
                    LOGGER.Debug("STATE AND COUNTY RESPONSE: " + result.ToJSONString());
                    IJSONArray results = new JSONArray();
                    result.TryGetValueAsArray(Constants.KEY_RESULTS, out results);
                    Dictionary<string, JSONObject> resdict = Utils.JarraytoDictionary(results);
                    // Both values come from the same results dictionary, read by the literal keys
                    // "county" and "state".
                    Utils.getValuefromJSONDictionary(resdict, "county", out county);
                    Utils.getValuefromJSONDictionary(resdict, "state", out state);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Debug("state county lookup failed. \n" + ex.ToString());
                rslt.error = true;
                rslt.e_message = "state county lookup failed.";
            }
            return rslt;
        }

        /// <summary>
        /// Fetches a single version string. dataVersion stays empty unless the reply holds a
        /// non-empty value.
        /// </summary>
        public static IETResult getDataVersion(out string dataVersion)
        {
            IETResult rslt = new IETResult();
            dataVersion = "";
            try
            {
                JSONObject gateway = new JSONObject();
                JSONObject meta = new JSONObject();
                JSONArray paramsArray = new JSONArray();
                // The metainfo object carries a skip flag set to "true", and the parameter array
                // is sent empty.
                meta.Add(Constants.KEY_RS_SKIP, "true");
                gateway.Add(Constants.KEY_META, meta);
                gateway.Add(Constants.KEY_PARAMS, paramsArray);

                MyRestClient client = new MyRestClient();
                LOGGER.Debug("DATA VERSION REQUEST: " + gateway.ToJSONString());
                rslt = client.restcall(urls.dataVersion_url, gateway.ToJSONString());
                if (!rslt.error)
                {
                    JSONObject temp_json = new JSONObject();
                    temp_json = client.esriResponse();
                    LOGGER.Debug("DATA VERSION RESPONSE: " + temp_json.ToJSONString());
                    // An error reported inside the reply body replaces the transport success, so
                    // parsing happens only for a clean body.
                    rslt = Utils.checkResponseError(temp_json);
                    if (!rslt.error)
                    {
                        IJSONArray results = new JSONArray();
                        temp_json.TryGetValueAsArray(Constants.KEY_RESULTS, out results);
                        IJSONObject result = new JSONObject();
                        // The version is the value field of the first element of the results
                        // array.
                        results.TryGetValueAsObject(0, out result);
                        string val;
                        result.TryGetValueAsString(Constants.KEY_VALUE, out val);
                        if (!string.IsNullOrEmpty(val)) dataVersion = val;
                    }
                }
            }
            catch (Exception ex)
            {
                rslt.error = true;
                // Unlike the other methods, the exception text itself is included in the message
                // returned to the caller.
                rslt.e_message = "Failed to get DataVersion from LMOD\n" + ex.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// Appends every barrier in the reply to the caller's list. The list is not cleared here,
        /// so calling twice adds the entries twice. An empty keyword value plus a limit of "all"
        /// make up the request.
        /// </summary>
        public static IETResult LoadBarriers(List<Barrier> barriers)
        {
            IETResult rslt = new IETResult();
            try
            {
                JSONObject gateway = new JSONObject();
                JSONObject meta = new JSONObject();
                JSONArray paramsArray = new JSONArray();
                JSONObject param1 = new JSONObject();
                JSONObject param2 = new JSONObject();
                gateway.Add(Constants.KEY_META, meta);
                param1.Add(Constants.KEY_NAME, Constants.KEY_KEYWORDS);
                param1.Add(Constants.KEY_VALUE, "");
                param2.Add(Constants.KEY_NAME, "limit");
                param2.Add(Constants.KEY_VALUE, "all");
                paramsArray.Add(param1);
                paramsArray.Add(param2);
                gateway.Add(Constants.KEY_PARAMS, paramsArray);

                MyRestClient client = new MyRestClient();
                LOGGER.Debug("WIND BARRIER REQUEST: " + gateway.ToJSONString());
                rslt = client.restcall(urls.barrier_url, gateway.ToJSONString());
                if (!rslt.error)
                {
                    JSONObject temp_json = new JSONObject();
                    temp_json = client.esriResponse();
                    LOGGER.Debug("WIND BARRIER RESPONSE: " + temp_json.ToJSONString());
                    IJSONArray topArray = new JSONArray();
                    temp_json.TryGetValueAsArray(Constants.KEY_RESULTS, out topArray);
                    IJSONObject resultsObj = new JSONObject();
                    IJSONObject firstResult = new JSONObject();
                    // The barrier array sits two levels down: first element of results, then its
                    // value object, then its barriers array.
                    topArray.TryGetValueAsObject(0, out firstResult);
                    firstResult.TryGetValueAsObject(Constants.KEY_VALUE, out resultsObj);
                    IJSONArray results = new JSONArray();
                    resultsObj.TryGetValueAsArray(Constants.KEY_BARRIERS, out results);
                    IJSONObject result = new JSONObject();

                    for (int i = 0; i < results.Count; i++)
                    {
                        results.TryGetValueAsObject(i, out result);
                        string fkey;
                        result.TryGetValueAsString(Constants.KEY_FKEY, out fkey);
                        string name;
                        result.TryGetValueAsString(Constants.KEY_NAME, out name);
                        string path;
                        result.TryGetValueAsString(Constants.KEY_PATH, out path);
                        double cellHeight = 0;
                        // Height, rows, porosity and width are each read as doubles under their
                        // own keys.
                        bool hasHeight = result.TryGetValueAsDouble(Constants.KEY_HEIGHT, out cellHeight);
                        double cellRows = 0;
                        bool hasRows = result.TryGetValueAsDouble(Constants.KEY_ROWS, out cellRows);
                        double cellPorosity = 0;
                        bool hasPorosity = result.TryGetValueAsDouble(Constants.KEY_POROSITY, out cellPorosity);
                        double cellWidth = 0;
                        bool hasWidth = result.TryGetValueAsDouble(Constants.KEY_WIDTH, out cellWidth);
                        // Every loaded barrier gets the same fixed brown color. Name, key and path
                        // come straight from the reply.
                        barriers.Add(new Barrier(name, cellWidth, cellHeight, cellRows, cellPorosity, System.Drawing.Color.Brown, fkey, path));
                    }
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex.ToString());
                rslt.error = true;
                rslt.e_message = "Barriers failed to load";
            }
            return rslt;
        }

        /// <summary>
        /// Appends the service's crops to allCrops and returns in crops a sorted copy of the whole
        /// list, including entries that were already there. An empty reply is reported as an error
        /// and nothing is appended.
        /// </summary>
        public static IETResult LoadCrops(List<LMODData.LMODCrop> allCrops, out List<LMODData.LMODCrop> crops)
        {
            IETResult rslt = new IETResult();
            crops = new List<LMODData.LMODCrop>();
            LOGGER.Info("Begin load crops");
            try
            {
                JSONObject gateway = new JSONObject();
                JSONArray paramsArray = new JSONArray();
                JSONObject r2data = new JSONObject();
                {
                    // The parameter array holds the limit entry first and the r2data entry second.
                    r2data.Add("name", "r2data");
                    r2data.Add("value", "true");
                    JSONObject arg = new JSONObject();
                    {
                        arg.Add("name", "limit");
                        arg.Add("value", "all");
                    }
                    paramsArray.Add(arg);
                    paramsArray.Add(r2data);
                }

                gateway.Add("metainfo", new JSONObject());
                gateway.Add("parameter", paramsArray);
                LOGGER.Debug("CROP REQUEST: \n\n" + gateway.ToJSONString());

                MyRestClient client = new MyRestClient();
                rslt = client.restcall(urls.crop_url, gateway.ToJSONString());
                if (!rslt.error)
                {
                    // LMODData parses the raw response text, not the esriResponse JSON used by the
                    // soil and climate calls.
                    LMODData ld = new LMODData(client.response());
                    LOGGER.Debug("CROP RESPONSE: \n\n" + client.response().ToString());
                    if (ld.crops == null || ld.crops.Count == 0)
                    {
                        LOGGER.Error("Crop Init failed: no crops returned");
                        rslt.error = true;
                        rslt.e_message = "Crop Init failed: no crops returned from the LMOD service.";
                    }
                    if (!rslt.error)
                    {
                        foreach (var c in ld.crops)
                            allCrops.Add(c);
                        // allCrops keeps arrival order. Only the returned copy is sorted by path
                        // and then name.
                        crops = allCrops.OrderBy(x => x.path).ThenBy(x => x.name).ToList();
                        LOGGER.Debug("Number of Crops Retrieved: " + ld.crops.Count);
                    }
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error("Failed to init crops:\n\n" + ex.ToString());
                rslt.error = true;
                rslt.e_message = "Failed to init crops";
            }

            return rslt;
        }

        /// <summary>
        /// Follows the same flow as LoadCrops, using the operation endpoint and the operation list
        /// from LMODData.
        /// </summary>
        internal static IETResult LoadOps(List<LMODData.LMODOperation> allOps, out List<LMODData.LMODOperation> ops)
        {
            IETResult rslt = new IETResult();
            ops = new List<LMODData.LMODOperation>();
            LOGGER.Info("Begin load Operations");
            try
            {
                JSONObject gateway = new JSONObject();
                JSONArray paramsArray = new JSONArray();
                JSONObject r2data = new JSONObject();
                {
                    r2data.Add("name", "r2data");
                    r2data.Add("value", "true");
                    JSONObject arg = new JSONObject();
                    {
                        arg.Add("name", "limit");
                        arg.Add("value", "all");
                    }
                    paramsArray.Add(arg);
                    paramsArray.Add(r2data);
                }

                gateway.Add("metainfo", new JSONObject());
                gateway.Add("parameter", paramsArray);
                LOGGER.Debug("OPERATION REQUEST: \n\n" + gateway.ToJSONString());

                MyRestClient client = new MyRestClient();
                rslt = client.restcall(urls.operation_url, gateway.ToJSONString());
                if (!rslt.error)
                {
                    LMODData ld = new LMODData(client.response());
                    LOGGER.Debug("OPERATION RESPONSE: \n\n" + client.response().ToString());
                    // An empty or missing operation list is reported as an error, and allOps is
                    // left unchanged.
                    if (ld.operations == null || ld.operations.Count == 0)
                    {
                        LOGGER.Error("Operation Init failed: no operationss returned");
                        rslt.error = true;
                        rslt.e_message = "Operation Init failed: no operations returned from the LMOD service.";
                    }
                    if (!rslt.error)
                    {
                        foreach (var c in ld.operations)
                            allOps.Add(c);
                        // The returned copy covers all of allOps, including operations added by
                        // earlier calls.
                        ops = allOps.OrderBy(x => x.path).ThenBy(x => x.name).ToList();
                        LOGGER.Debug("Number of operations Retrieved: " + ld.operations.Count);
                    }
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error("Failed to init operations:\n\n" + ex.ToString());
                rslt.error = true;
                rslt.e_message = "Operation Init failed";
            }

            return rslt;
        }

        /// <summary>
        /// Management search: the managements whose name holds the keywords, sorted by path and
        /// then name. Each one carries its preview rows as its management data. No match is not an
        /// error; managements is then empty.
        /// </summary>
        internal static IETResult LoadManagements(string keywords, out List<LMODData.LMODManagement> managements)
        {
            IETResult rslt = new IETResult();
            managements = new List<LMODData.LMODManagement>();
            LOGGER.Info("Begin management search");
            try
            {
                JSONObject gateway = new JSONObject();
                JSONArray paramsArray = new JSONArray();
                JSONObject words = new JSONObject();
                JSONObject arg = new JSONObject();
                // The caller's keywords go into the first parameter without any change or
                // emptiness check.
                words.Add(Constants.KEY_NAME, Constants.KEY_KEYWORDS);
                words.Add(Constants.KEY_VALUE, keywords);
                arg.Add("name", "limit");
                arg.Add("value", "all");
                paramsArray.Add(words);
                paramsArray.Add(arg);
                gateway.Add("metainfo", new JSONObject());
                gateway.Add("parameter", paramsArray);
                LOGGER.Debug("MANAGEMENT REQUEST: \n\n" + gateway.ToJSONString());

                MyRestClient client = new MyRestClient();
                rslt = client.restcall(urls.management_url, gateway.ToJSONString());
                if (!rslt.error)
                {
                    LMODData ld = new LMODData(client.response());
                    LOGGER.Debug("MANAGEMENT RESPONSE: \n\n" + client.response().ToString());
                    // If LMODData leaves managements null, OrderBy throws, and the catch below
                    // reports the search as failed.
                    managements = ld.managements.OrderBy(x => x.path).ThenBy(x => x.name).ToList();
                    LOGGER.Debug("Number of managements Retrieved: " + ld.managements.Count);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error("Failed to search managements:\n\n" + ex.ToString());
                rslt.error = true;
                rslt.e_message = "Management search failed";
            }

            return rslt;
        }

        /// <summary>
        /// Appends the service's contours plus a "(none)" entry to allContours, then sorts the
        /// whole list in place. Nothing is returned apart from the result.
        /// </summary>
        internal static IETResult LoadContours(List<LMODData.LMODContour> allContours)
        {
            IETResult rslt = new IETResult();
            LOGGER.Info("Begin load contours");
            try
            {
                JSONObject gateway = new JSONObject();
                JSONArray paramsArray = new JSONArray();
                JSONObject arg = new JSONObject();
                arg.Add("name", "limit");
                arg.Add("value", "all");
                paramsArray.Add(arg);
                gateway.Add("metainfo", new JSONObject());
                gateway.Add("parameter", paramsArray);
                LOGGER.Debug("CONTOUR REQUEST: \n\n" + gateway.ToJSONString());

                MyRestClient client = new MyRestClient();
                rslt = client.restcall(urls.contour_url, gateway.ToJSONString());
                if (!rslt.error)
                {
                    LMODData ld = new LMODData(client.response());
                    LOGGER.Debug("CONTOUR RESPONSE: \n\n" + client.response().ToString());
                    if (ld.contours == null || ld.contours.Count == 0)
                    {
                        LOGGER.Error("Contour Init failed: no contours returned");
                        // Throwing sends the empty case into this method's own catch. The caller
                        // sees only the generic message, and the detailed text reaches only the
                        // log.
                        throw new Exception("Contour Init failed: no contours returned from the LMOD service.");
                    }
                    foreach (var c in ld.contours)
                    {
                        allContours.Add(c);
                    }

                    //manual no contouring option
                    allContours.Add(new LMODData.LMODContour("(none)", "", ""));

                    //sort
                    allContours.Sort(delegate (LMODData.LMODContour x, LMODData.LMODContour y)
                    {
                        //weird sort to push default to the bottom unless intentionally selected then none will be on the bottom.
                        //there should always be a default but this just covers in case there isn't.
                        if (x.name == "default" && y.name == "(none)")
                            return 1;
                        else if (x.name == "(none)" && y.name == "default")
                            return -1;
                        else if (x.name == "default" || x.name == "(none)")
                            return -1;
                        else if (y.name == "default" || y.name == "(none)")
                            return 1;
                        else
                            return string.Compare(x.name, y.name);
                    });

                    // The logged count is the service's contours only. It excludes "(none)" and
                    // any earlier entries.
                    LOGGER.Debug("Number of Contour Retrieved: " + ld.contours.Count);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error("Failed to init Contours:\n\n" + ex.ToString());
                rslt.error = true;
                rslt.e_message = "Failed to init Contours";
            }

            return rslt;
        }

        /// <summary>
        /// Follows the same flow as LoadCrops. Residues are appended to allResidues, and residues
        /// receives the copy sorted by path and then name.
        /// </summary>
        internal static IETResult LoadResidues(List<LMODData.LMODResidue> allResidues, out List<LMODData.LMODResidue> residues)
        {
            IETResult rslt = new IETResult();
            residues = new List<LMODData.LMODResidue>();
            LOGGER.Info("Begin load residues");
            try
            {
                JSONObject gateway = new JSONObject();
                JSONArray paramsArray = new JSONArray();
                JSONObject arg = new JSONObject();
                JSONObject r2data = new JSONObject();
                {
                    arg.Add("name", "limit");
                    arg.Add("value", "all");
                    r2data.Add("name", "r2data");
                    r2data.Add("value", "true");
                    paramsArray.Add(arg);
                    paramsArray.Add(r2data);
                }

                gateway.Add("metainfo", new JSONObject());
                gateway.Add("parameter", paramsArray);
                LOGGER.Debug("RESIDUE REQUEST: \n\n" + gateway.ToJSONString());

                MyRestClient client = new MyRestClient();
                rslt = client.restcall(urls.residue_url, gateway.ToJSONString());
                if (!rslt.error)
                {
                    LMODData ld = new LMODData(client.response());
                    LOGGER.Debug("RESIDUE RESPONSE: \n\n" + client.response().ToString());
                    // An empty or missing residue list is reported as an error, and nothing is
                    // appended.
                    if (ld.residues == null || ld.residues.Count == 0)
                    {
                        LOGGER.Error("residue Init failed: no residues returned");
                        rslt.error = true;
                        rslt.e_message = "residue Init failed: no residues returned from the LMOD service.";
                    }
                    if (!rslt.error)
                    {
                        foreach (var c in ld.residues)
                        {
                            allResidues.Add(c);
                        }
                        residues = allResidues.OrderBy(x => x.path).ThenBy(x => x.name).ToList();
                        LOGGER.Debug("Number of residue Retrieved: " + ld.residues.Count);
                    }
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error("Failed to init residues:\n\n" + ex.ToString());
                rslt.error = true;
                rslt.e_message = "Failed to init residues";
            }

            return rslt;
        }

        /// <summary>
        /// Follows the same flow as LoadContours. Strips plus a "(none)" entry are appended and
        /// sorted in place, and an empty reply is thrown into the local catch.
        /// </summary>
        internal static IETResult LoadStrips(List<LMODData.LMODStrip> allStrips)
        {
            IETResult rslt = new IETResult();
            LOGGER.Info("Begin load strips");
            try
            {
                JSONObject gateway = new JSONObject();
                JSONArray paramsArray = new JSONArray();
                JSONObject arg = new JSONObject();
                arg.Add("name", "limit");
                arg.Add("value", "all");
                paramsArray.Add(arg);
                gateway.Add("metainfo", new JSONObject());
                gateway.Add("parameter", paramsArray);
                LOGGER.Debug("STRIPS REQUEST: \n\n" + gateway.ToJSONString());

                MyRestClient client = new MyRestClient();
                rslt = client.restcall(urls.strip_url, gateway.ToJSONString());
                if (!rslt.error)
                {
                    LMODData ld = new LMODData(client.response());
                    LOGGER.Debug("STRIPS RESPONSE: \n\n" + client.response().ToString());
                    if (ld.strips == null || ld.strips.Count == 0)
                    {
                        LOGGER.Error("strip Init failed: no strips returned");
                        throw new Exception("strip Init failed: no strips returned from the LMOD service.");
                    }
                    foreach (var c in ld.strips)
                    {
                        allStrips.Add(c);
                    }

                    //manual no strips option
                    allStrips.Add(new LMODData.LMODStrip("(none)", "", ""));

                    //sort
                    allStrips.Sort(delegate (LMODData.LMODStrip x, LMODData.LMODStrip y)
                    {
                        //weird sort to push default to the bottom unless intentionally selected then none will be on the bottom.
                        //there should always be a default but this just covers in case there isn't.
                        if (x.name == "default" && y.name == "(none)")
                            return 1;
                        else if (x.name == "(none)" && y.name == "default")
                            return -1;
                        else if (x.name == "default" || x.name == "(none)")
                            return -1;
                        else if (y.name == "default" || y.name == "(none)")
                            return 1;
                        else
                            return string.Compare(x.name, y.name);
                    });

                    LOGGER.Debug("Number of strips retrieved: " + ld.strips.Count);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error("Failed to init strips:\n\n" + ex.ToString());
                rslt.error = true;
                rslt.e_message = "Failed to init strips";
            }

            return rslt;
        }

        /// <summary>
        /// Appends the service's systems and a "(none)" entry to allHESs, and returns in hess a
        /// copy sorted by path and then name. An empty reply is thrown into the local catch.
        /// </summary>
        internal static IETResult LoadHydraulicElementSystems(List<LMODData.LMODHydraulicElementSystem> allHESs, out List<LMODData.LMODHydraulicElementSystem> hess)
        {
            IETResult rslt = new IETResult();
            hess = new List<LMODData.LMODHydraulicElementSystem>();
            LOGGER.Info("Begin load hydraulic element systems");
            try
            {
                JSONObject gateway = new JSONObject();
                JSONArray paramsArray = new JSONArray();
                JSONObject arg = new JSONObject();
                arg.Add("name", "limit");
                arg.Add("value", "all");
                paramsArray.Add(arg);
                gateway.Add("metainfo", new JSONObject());
                gateway.Add("parameter", paramsArray);
                LOGGER.Debug("HYDRAULIC ELEMENT SYSTEM REQUEST: \n\n" + gateway.ToJSONString());

                MyRestClient client = new MyRestClient();
                rslt = client.restcall(urls.hes_url, gateway.ToJSONString());
                if (!rslt.error)
                {
                    LMODData ld = new LMODData(client.response());
                    LOGGER.Debug("HYDRAULIC ELEMENT SYSTEM RESPONSE: \n\n" + client.response().ToString());
                    if (ld.hydraulicElementSystems == null || ld.hydraulicElementSystems.Count == 0)
                    {
                        LOGGER.Error("Hydraulic Element System Init failed: no hydraulicElementSystems returned");
                        throw new Exception("Hydraulic Element System Init failed: no hydraulicElementSystems returned from the LMOD service.");
                    }
                    foreach (var c in ld.hydraulicElementSystems) allHESs.Add(c);

                    //manual no HES option
                    allHESs.Add(new LMODData.LMODHydraulicElementSystem("(none)", "", ""));

                    hess = allHESs.OrderBy(x => x.path).ThenBy(x => x.name).ToList();
                    LOGGER.Debug("Number of Hydraulic Element Systems retrieved: " + ld.hydraulicElementSystems.Count);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error("Failed to init Hydraulic Element Systems:\n\n" + ex.ToString());
                rslt.error = true;
                rslt.e_message = "Failed to init Hydraulic Element Systems";
            }

            return rslt;
        }

        /// <summary>
        /// Appends the service's fuels to the caller's list and sorts the whole list in place.
        /// There is no "(none)" entry for fuels.
        /// </summary>
        public static IETResult loadFuels(List<LMODData.LMODFuel> fuels)
        {
            IETResult rslt = new IETResult();
            LOGGER.Info("Begin load fuels");
            try
            {
                JSONObject gateway = new JSONObject();
                JSONArray paramsArray = new JSONArray();
                JSONObject arg = new JSONObject();
                arg.Add("name", "limit");
                arg.Add("value", "all");
                paramsArray.Add(arg);
                gateway.Add("metainfo", new JSONObject());
                gateway.Add("parameter", paramsArray);
                LOGGER.Debug("FUELS REQUEST: \n\n" + gateway.ToJSONString());

                MyRestClient client = new MyRestClient();
                rslt = client.restcall(urls.fuels_url, gateway.ToJSONString());
                if (!rslt.error)
                {
                    LMODData ld = new LMODData(client.response());
                    LOGGER.Debug("FUELS RESPONSE: \n\n" + client.response().ToString());
                    if (ld.fuels == null || ld.fuels.Count == 0)
                    {
                        LOGGER.Error("Fuels Init failed: no fuels returned");
                        throw new Exception("Fuels Init failed: no fuels returned from the LMOD service.");
                    }
                    foreach (var c in ld.fuels)
                    {
                        fuels.Add(c);
                    }

                    //sort
                    fuels.Sort(delegate (LMODData.LMODFuel x, LMODData.LMODFuel y)
                    {
                        // "default" goes first, and every other fuel follows by string.Compare on
                        // its name.
                        if (x.name == "default")
                            return -1;
                        else if (y.name == "default")
                            return 1;
                        else
                            return string.Compare(x.name, y.name);
                    });

                    LOGGER.Debug("Number of Fuels retrieved: " + ld.fuels.Count);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error("Failed to init Fuels:\n\n" + ex.ToString());
                rslt.error = true;
                rslt.e_message = "Failed to init Fuels";
            }

            return rslt;
        }

        /// <summary>
        /// Fetches a finished run's report as JSON. report is an empty object unless the call
        /// succeeds.
        /// </summary>
        public static IETResult getReportData(string url, string uuid, out JSONObject report)
        {
            LOGGER.Debug("getting report data");
            IETResult rslt = new IETResult();
            report = new JSONObject();
            // The report address is everything before "/m/" followed by "/r/" and the uuid. For
            // example, "base/m/model" becomes "base/r/<uuid>". url must contain "/m/", or
            // Substring throws before the try block and the exception reaches the caller.
            url = url.Substring(0, url.IndexOf("/m/")) + "/r/" + uuid;

            try
            {
                MyRestClient client = new MyRestClient();
                rslt = client.restcall_get(url);
                if (!rslt.error)
                {
                    // The whole report is logged at Info level, not Debug.
                    report = client.esriResponse();
                    LOGGER.Info(report.ToJSONString());
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error("Failed to get report data.", ex);
                rslt.error = true;
                rslt.e_message = "Failed to get report data";
            }
            return rslt;
        }

        /// <summary>
        /// Calls the cancel endpoint up to ten times until a reply's "ok" text contains "canceled".
        /// There is no try block here, so exceptions from the address rewrite or the client reach
        /// the caller.
        /// </summary>
        public static IETResult cancelModel(string url, string uuid)
        {
            IETResult rslt = new IETResult();
            MyRestClient client = new MyRestClient();
            // The same "/m/" precondition as getReportData applies. The cancel address is the
            // prefix plus "/c/cancel/" and the uuid.
            string cancel_url = url.Substring(0, url.IndexOf("/m/"));
            cancel_url = cancel_url + "/c/cancel/" + uuid;
            int loop_count = 0;
            string status;
            do
            {
                // The result of this call is not examined. Each pass reads the response body and
                // checks its "ok" value.
                client.restcall_get(cancel_url, 10000);
                var resp = client.esriResponse();
                LOGGER.Debug("CANCEL RESPONSE: " + resp.ToJSONString());
                // A missing "ok" key leaves status null, and the loop treats that as not yet
                // canceled.
                resp.TryGetValueAsString("ok", out status);
                loop_count++;
            }
            while (loop_count < 10 && (status == null || !status.Contains("canceled")));
            // The last response decides, so a confirmation arriving on the tenth call counts.
            if (status != null && status.Contains("canceled"))
            {
                // Success is signaled by error being false, with a message describing the
                // cancellation.
                rslt.error = false;
                rslt.e_message = " service was canceled. ";
            }
            else
            {
                rslt.error = true;
                rslt.e_message = " service could not be canceled. ";
            }
            return rslt;
        }
    }
}
