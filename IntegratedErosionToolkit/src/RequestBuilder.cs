/*
 * Builds JSON request bodies for soil, climate, RUSLE2, WEPS, STIR, report and feedback requests
 * with the ArcObjects JSON classes. Each instance creates one root object that holds a meta object
 * and a params array. Most request methods add their parameters to that shared pair and return the
 * same root, so one builder serves one request. The RUSLE2, WEPS and report builders read the area
 * of analysis passed to the second constructor. The RUSLE2 and WEPS builders turn managements into
 * LMOD management objects through the static createLmodObject. The request methods log errors and
 * rethrow them, while createLmodObject shows an error form and returns null.
 */
using ESRI.ArcGIS.esriSystem;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Holds one request under construction. Calling two request methods on the same instance puts
    /// both sets of parameters into the same params array and meta object, so each request needs a
    /// fresh builder.
    /// </summary>
    class RequestBuilder
    {
        /// <summary>
        /// Root of the request. Both constructors place meta and param inside it under KEY_META and
        /// KEY_PARAMS, and the request methods that return req return this same object.
        /// </summary>
        private JSONObject req;
        /// <summary>
        /// Request-level settings such as the run mode and the list of wanted results. The request
        /// methods add to it after construction.
        /// </summary>
        private JSONObject meta;
        /// <summary>
        /// Ordered list of named inputs. Each is an object with a KEY_NAME entry and usually a
        /// KEY_VALUE entry.
        /// </summary>
        private JSONArray param;

        /// <summary>
        /// Area of analysis read by rusle2Request, wepsRequest and the report builder. It stays
        /// null when the parameterless constructor is used, so those three methods need the other
        /// constructor.
        /// </summary>
        AoA aoa;

        /// <summary>
        /// Shared by the catch blocks of the request methods to record the full exception text
        /// before rethrowing.
        /// </summary>
        private static Logger LOGGER = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Creates the empty root, meta and params and links them, for requests that need no area
        /// of analysis.
        /// </summary>
        public RequestBuilder()
        {
            req = new JSONObjectClass();
            meta = new JSONObjectClass();
            param = new JSONArrayClass();

            req.Add(Constants.KEY_META, meta);
            req.Add(Constants.KEY_PARAMS, param);
        }

        /// <summary>
        /// Same setup as the parameterless constructor, plus the area of analysis that the model
        /// and report requests read.
        /// </summary>
        public RequestBuilder(AoA aoa)
        {
            this.aoa = aoa;

            req = new JSONObjectClass();
            meta = new JSONObjectClass();
            param = new JSONArrayClass();

            req.Add(Constants.KEY_META, meta);
            req.Add(Constants.KEY_PARAMS, param);
        }

        /// <summary>
        /// Adds one parameter named aoa_geometry, whose geometry content is written by
        /// Utils.polygonToSoilJSON, and leaves meta empty. On any exception the full text is logged
        /// and the exception is rethrown with its original stack, so callers still see the failure.
        /// </summary>
        public JSONObject soilRequest(ESRI.ArcGIS.Geometry.IPolygon poly)
        {
            try
            {
                JSONObject geoParam = new JSONObjectClass();
                geoParam.Add(Constants.KEY_NAME, "aoa_geometry");
                Utils.polygonToSoilJSON(poly, geoParam);
                param.AddJSONObject(geoParam);
                return req;
            }
            catch (Exception e)
            {
                LOGGER.Error(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Asks for a synchronous run, sets KEY_KEEP_RESULTS to a fixed value, and adds latitude
        /// and longitude, in that order, as two numeric parameters.
        /// </summary>
        public JSONObject climateRequest(double latitude, double longitude)
        {
            try
            {
                JSONObject latInput = new JSONObjectClass();
                JSONObject lonInput = new JSONObjectClass();

                meta.AddString(Constants.KEY_MODE, "sync");
                meta.AddLong(Constants.KEY_KEEP_RESULTS, 3600000);

                latInput.AddString(Constants.KEY_NAME, "latitude");
                latInput.AddDouble(Constants.KEY_VALUE, latitude);
                param.AddJSONObject(latInput);

                lonInput.AddString(Constants.KEY_NAME, "longitude");
                lonInput.AddDouble(Constants.KEY_VALUE, longitude);
                param.AddJSONObject(lonInput);

                return req;
            }
            catch (Exception e)
            {
                LOGGER.Error(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Builds the RUSLE2 request from the area of analysis: the results to return, asynchronous
        /// mode, location, slope, soil, rock fragments, optional practices and the management
        /// sequence. The parameter objects are added to param first and given their values
        /// afterwards. The order of param entries is therefore fixed by the block of param.Add
        /// calls, plus any practices appended after it.
        /// </summary>
        public JSONObject rusle2Request()
        {
            try
            {
                // Names of the output values that the run is asked to return. They are stored
                // under request-results in meta, next to the async mode.
                JSONArray requestResults = new JSONArrayClass();
                requestResults.Add("#RD:SOIL_COND_INDEX_PTR:SOIL_COND_INDEX_RESULT");
                requestResults.Add("SLOPE_DELIVERY");
                requestResults.Add("SLOPE_T_VALUE");
                requestResults.Add("SLOPE_DEGRAD");
                requestResults.Add("SLOPE_EQUIV_DIESEL_USE_PER_AREA");
                requestResults.Add("SEG_SIM_DAY_COVER_MASS_SUM");
                requestResults.Add("SEG_SIM_DAY_LIVE_BIOMASS");
                requestResults.Add("SEG_SIM_DAY_CANOPY_COVER");
                requestResults.Add("SEG_SIM_DAY_PERENN_VEG_LIVE_HEIGHT");
                requestResults.Add("SLOPE_SIM_DAY_DEGRAD");
                meta.Add("request-results", requestResults);
                meta.Add(Constants.KEY_MODE, "async");

                // Distinct managements in the order first seen. A management's position in this
                // list becomes its number in man_index.
                List<IETManagement> managementList = new List<IETManagement>();

                JSONObject latInput = new JSONObjectClass();
                JSONObject lonInput = new JSONObjectClass();
                JSONObject slopeLengthInput = new JSONObjectClass();
                JSONObject slopeSteepnessInput = new JSONObjectClass();
                JSONObject stripInput = new JSONObjectClass();
                JSONObject contourInput = new JSONObjectClass();
                JSONObject diversionInput = new JSONObjectClass();
                JSONObject soilPtrInput = new JSONObjectClass();
                JSONObject rockFragmentInput = new JSONObjectClass();
                JSONObject managementInput = new JSONObjectClass();
                JSONObject slopeLengthArray = new JSONObjectClass();
                JSONObject slopeSteepnessArray = new JSONObjectClass();
                JSONObject soilIndexArray = new JSONObjectClass();
                JSONObject manIndexArray = new JSONObjectClass();
                JSONObject manLength = new JSONObjectClass();

                JSONArray soilIndexValue = new JSONArrayClass();
                JSONArray rockFragmentValue = new JSONArrayClass();
                JSONArray slopeManagementsValue = new JSONArrayClass();
                JSONArray managementLengthsValue = new JSONArrayClass();

                JSONArray valueList = new JSONArrayClass();
                JSONArray lengthList = new JSONArrayClass();
                JSONArray steepnessList = new JSONArrayClass();
                JSONArray manList = new JSONArrayClass();

                // Each parameter object gets its name here; its value is added further down, after
                // the object has been placed in param.
                latInput.Add(Constants.KEY_NAME, Constants.KEY_LAT);
                lonInput.Add(Constants.KEY_NAME, Constants.KEY_LONG);
                slopeSteepnessInput.Add(Constants.KEY_NAME, Constants.KEY_STEEPNESS);
                slopeLengthInput.Add(Constants.KEY_NAME, Constants.KEY_LENGTH);
                stripInput.Add(Constants.KEY_NAME, "strip_barrier");
                contourInput.Add(Constants.KEY_NAME, "contour");
                diversionInput.Add(Constants.KEY_NAME, "diversion");
                soilPtrInput.Add(Constants.KEY_NAME, Constants.KEY_SOILPTR);
                rockFragmentInput.Add(Constants.KEY_NAME, Constants.KEY_ROCK_FRAG);
                managementInput.Add(Constants.KEY_NAME, Constants.KEY_MGMT);
                slopeLengthArray.Add(Constants.KEY_NAME, "topo_length");
                slopeSteepnessArray.Add(Constants.KEY_NAME, "topo_steepness");
                soilIndexArray.Add(Constants.KEY_NAME, "soil_index");
                manIndexArray.Add(Constants.KEY_NAME, "man_index");
                manLength.Add(Constants.KEY_NAME, "man_length");

                param.Add(latInput);
                param.Add(lonInput);
                param.Add(slopeSteepnessInput);
                param.Add(slopeLengthInput);
                param.Add(soilPtrInput);
                param.Add(rockFragmentInput);
                param.Add(slopeSteepnessArray);
                param.Add(slopeLengthArray);
                param.Add(soilIndexArray);
                param.Add(manIndexArray);
                param.Add(managementInput);
                param.Add(manLength);

                // Latitude and longitude come from the area's climate location, not from the
                // polygon centroid that wepsRequest uses.
                latInput.Add(Constants.KEY_VALUE, aoa.climateLocation.Latitude);
                lonInput.Add(Constants.KEY_VALUE, aoa.climateLocation.Longitude);
                // soilPtr is a one-element list holding the water-erosion soil key. Every
                // soil_index entry points at position 0 of this list.
                soilPtrInput.Add(Constants.KEY_VALUE, valueList);
                valueList.Add(aoa.soil_water.getKey());
                // The single steepness and length are summaries of all slope segment rows, from
                // Calculation.avgSlope and Calculation.totalLength. topo_steepness and topo_length
                // carry the per-segment values.
                slopeSteepnessInput.Add(Constants.KEY_VALUE, Calculation.avgSlope(aoa.slope_segment_rows));
                slopeLengthInput.Add(Constants.KEY_VALUE, Calculation.totalLength(aoa.slope_segment_rows));

                // The rock fragment value is wrapped in a one-element array.
                rockFragmentValue.Add(aoa.rock_water);
                rockFragmentInput.Add(Constants.KEY_VALUE, rockFragmentValue);

                slopeLengthArray.Add(Constants.KEY_VALUE, lengthList);
                slopeSteepnessArray.Add(Constants.KEY_VALUE, steepnessList);
                manIndexArray.Add(Constants.KEY_VALUE, slopeManagementsValue);
                manLength.Add(Constants.KEY_VALUE, managementLengthsValue);
                soilIndexArray.Add(Constants.KEY_VALUE, soilIndexValue);

                // Each pass adds one entry to each of the three lists, so they stay the same
                // length as the slope segment rows. Example: three segments with lengths 100, 50
                // and 50 give topo_length [100, 50, 50], a matching topo_steepness list and
                // soil_index [0, 0, 0].
                for (int i = 0; i < aoa.slope_segment_rows.Count; i++)
                {
                    soilIndexValue.Add(0);
                    lengthList.Add(aoa.slope_segment_rows[i].length);
                    steepnessList.Add(aoa.slope_segment_rows[i].steepness);
                }

                // A practice is sent only when its name is not "(none)". It is then appended after
                // all fixed parameters, in the order strip, contour, diversion. An absent practice
                // has no entry at all.
                if (aoa.strip.name != "(none)")
                {
                    stripInput.Add(Constants.KEY_VALUE, aoa.strip.fullName());
                    param.Add(stripInput);
                }

                if (aoa.contour.name != "(none)")
                {
                    contourInput.Add(Constants.KEY_VALUE, aoa.contour.fullName());
                    param.Add(contourInput);
                }

                if (aoa.hydro.name != "(none)")
                {
                    diversionInput.Add(Constants.KEY_VALUE, aoa.hydro.fullName());
                    param.Add(diversionInput);
                }

                // First pass: builds the list of distinct managements and one LMOD object for
                // each. Contains and IndexOf use the management type's equality, so the same
                // object listed twice yields one LMOD entry. A distinct management whose name
                // matches one already collected gets the current count appended, which changes the
                // name on the object itself. Example: with "Corn" already in the list (count 1), a
                // second distinct "Corn" becomes "Corn1".
                foreach (IETManagement ietMan in aoa.managements)
                {
                    if (!managementList.Contains(ietMan))
                    {
                        foreach (IETManagement man in managementList)
                        {
                            if (man.name == ietMan.name)
                                ietMan.name = ietMan.name + managementList.Count;
                        }
                        managementList.Add(ietMan);
                        // The management is calendarized and converted with model "r2", so its
                        // operation dates are written with years counted from 0000.
                        JSONObject managementObject = createLmodObject(IETManagement.getCalendarizedManagement(ietMan), "r2");

                        JSONObject lmodObject = new JSONObjectClass();
                        lmodObject.Add(Constants.KEY_LMOD_FILE, managementObject);
                        manList.Add(lmodObject);
                    }
                }

                // Second pass: for every management of the area, in order, records the index of
                // its distinct entry and its own length. Example: managements A, B, A give
                // man_index [0, 1, 0] and three lengths, while the management parameter holds only
                // two LMOD objects.
                foreach (IETManagement ietMan in aoa.managements)
                {
                    int index = managementList.IndexOf(ietMan);
                    slopeManagementsValue.Add(index);
                    managementLengthsValue.Add(ietMan.length);
                }

                // The management value is the list of distinct LMOD objects, each wrapped under
                // KEY_LMOD_FILE.
                managementInput.Add(Constants.KEY_VALUE, manList);

                return req;
            }
            catch (Exception e)
            {
                LOGGER.Error(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Builds the WEPS request. It adds the wind management as an LMOD object, crop
        /// calibration, soil, field shape and size, the centroid location, a fixed elevation, four
        /// wind barriers, the water erosion loss and rock fragments, then sets asynchronous mode.
        /// Unlike rusle2Request, each parameter is added to param as soon as it is filled, so param
        /// order follows the order of the code.
        /// </summary>
        public JSONObject wepsRequest()
        {
            try
            {
                JSONObject lmodInput = new JSONObjectClass();
                JSONObject cropCalibrationInput = new JSONObjectClass();
                JSONObject soilInput = new JSONObjectClass();

                JSONObject fieldShape = new JSONObjectClass();
                JSONObject fieldLength = new JSONObjectClass();
                JSONObject fieldWidth = new JSONObjectClass();
                JSONObject fieldRadius = new JSONObjectClass();
                JSONObject fieldOrientation = new JSONObjectClass();
                JSONArray windBarriers = new JSONArrayClass();
                JSONObject windBarriersParam = new JSONObjectClass();
                JSONObject northBarrier = new JSONObjectClass();
                JSONObject northBarrierProperties = new JSONObjectClass();
                JSONObject southBarrier = new JSONObjectClass();
                JSONObject southBarrierProperties = new JSONObjectClass();
                JSONObject eastBarrier = new JSONObjectClass();
                JSONObject eastBarrierProperties = new JSONObjectClass();
                JSONObject westBarrier = new JSONObjectClass();
                JSONObject westBarrierProperties = new JSONObjectClass();
                JSONObject inputField = new JSONObjectClass();
                JSONObject latInput = new JSONObjectClass();
                JSONObject longInput = new JSONObjectClass();
                JSONObject elevation = new JSONObjectClass();
                JSONObject waterErosion = new JSONObjectClass();
                JSONObject rockFragmentsInput = new JSONObjectClass();

                GeoCoordinate coord;

                string lenValue = null;
                string widValue = null;

                // Converted with model "weps", so the dates keep years starting at 0001, without
                // the extra decrement used for RUSLE2.
                JSONObject wepsLmodManagement = createLmodObject(aoa.r_wepsMan, "weps");

                lmodInput.Add(Constants.KEY_LMOD_FILE, wepsLmodManagement);
                inputField.Add(Constants.KEY_NAME, "management");
                inputField.Add(Constants.KEY_VALUE, lmodInput);
                param.Add(inputField);

                cropCalibrationInput.Add(Constants.KEY_NAME, "crop_calibration_mode");
                cropCalibrationInput.Add(Constants.KEY_VALUE, "true");
                param.Add(cropCalibrationInput);

                soilInput.Add(Constants.KEY_NAME, "soil");
                soilInput.Add(Constants.KEY_VALUE, aoa.soil_wind.getKey());
                param.Add(soilInput);

                fieldShape.Add(Constants.KEY_NAME, "field_shape");
                // The shape name is sent in lower case. For example, Rectangle becomes rectangle
                // and Semi Circle becomes semi circle.
                fieldShape.Add(Constants.KEY_VALUE, aoa.shape.ToString().ToLower());
                param.Add(fieldShape);

                // Length and width depend on the shape. A shape that matches none of the four
                // tests leaves both null, and they are sent as null values.
                if (aoa.shape.ToString() == "Rectangle")
                {
                    // A rectangle sends y_len as the length and x_len as the width, both as the
                    // strings stored on the area.
                    lenValue = aoa.y_len;
                    widValue = aoa.x_len;
                }
                if (aoa.shape.ToString() == "Circle") //convert the acrage to length for the circle case
                {
                    // The area in acres becomes the side of a square with the same area: acres
                    // times 43,560 square feet per acre, then the square root. Example: an area of
                    // 1 acre gives sqrt(43560), about 208.7, for both length and width. The three
                    // circular shapes use the same formula.
                    lenValue = Math.Sqrt(double.Parse(aoa.area) * 43560).ToString();
                    widValue = lenValue;
                }
                if (aoa.shape.ToString() == "Semi Circle") //convert the acrage to length for the circle case
                {
                    lenValue = Math.Sqrt(double.Parse(aoa.area) * 43560).ToString();
                    widValue = lenValue;
                }
                if (aoa.shape.ToString() == "Quarter Circle") //convert the acrage to length for the circle case
                {
                    lenValue = Math.Sqrt(double.Parse(aoa.area) * 43560).ToString();
                    widValue = lenValue;
                }

                fieldLength.Add(Constants.KEY_NAME, "field_length");
                fieldLength.Add(Constants.KEY_VALUE, lenValue);
                param.Add(fieldLength);

                fieldWidth.Add(Constants.KEY_NAME, "field_width");
                fieldWidth.Add(Constants.KEY_VALUE, widValue);
                param.Add(fieldWidth);

                // Radius and orientation are sent for every shape, whichever branch ran above.
                fieldRadius.Add(Constants.KEY_NAME, "field_radius");
                fieldRadius.Add(Constants.KEY_VALUE, aoa.radius);
                param.Add(fieldRadius);

                fieldOrientation.Add(Constants.KEY_NAME, "field_orientation");
                fieldOrientation.Add(Constants.KEY_VALUE, aoa.orientation);
                param.Add(fieldOrientation);

                // Latitude and longitude are taken from the centroid of the area's feature polygon
                // and sent as strings.
                coord = Utils.getCentroid(aoa.getFeature().Shape as ESRI.ArcGIS.Geometry.IPolygon);

                latInput.Add(Constants.KEY_NAME, Constants.KEY_LAT);
                latInput.Add(Constants.KEY_VALUE, coord.Latitude.ToString());
                param.Add(latInput);

                longInput.Add(Constants.KEY_NAME, Constants.KEY_LONG);
                longInput.Add(Constants.KEY_VALUE, coord.Longitude.ToString());
                param.Add(longInput);

                elevation.Add(Constants.KEY_NAME, "elevation");
                elevation.Add(Constants.KEY_VALUE, "0");
                param.Add(elevation);

                // wind_barriers always holds four entries, in the order north, south, east, west.
                // A side whose barrier is "(none)" gets a null value and an empty properties
                // object with no placement. Otherwise the barrier data goes under KEY_LMOD_FILE,
                // and the placement names the side.
                windBarriersParam.Add(Constants.KEY_NAME, "wind_barriers");

                northBarrier.Add(Constants.KEY_NAME, "wind_barrier");
                if (aoa.north_b.name == "(none)")  //if barrier is none, set it to null
                {
                    northBarrier.Add(Constants.KEY_VALUE, null);
                }
                else
                {
                    JSONObject northData = new JSONObjectClass();
                    northData.Add(Constants.KEY_LMOD_FILE, aoa.north_b.getData());
                    northBarrier.Add(Constants.KEY_VALUE, northData);
                    northBarrierProperties.Add(Constants.KEY_PLACEMENT, "north");
                }
                northBarrier.Add(Constants.KEY_PROPERTIES, northBarrierProperties);
                windBarriers.Add(northBarrier);

                southBarrier.Add(Constants.KEY_NAME, "wind_barrier");
                if (aoa.south_b.name == "(none)")  //if barrier is none, set it to null
                {
                    southBarrier.Add(Constants.KEY_VALUE, null);
                }
                else
                {
                    JSONObject southData = new JSONObjectClass();
                    southData.Add(Constants.KEY_LMOD_FILE, aoa.south_b.getData());
                    southBarrier.Add(Constants.KEY_VALUE, southData);
                    southBarrierProperties.Add(Constants.KEY_PLACEMENT, "south");
                }
                southBarrier.Add(Constants.KEY_PROPERTIES, southBarrierProperties);
                windBarriers.Add(southBarrier);

                eastBarrier.Add(Constants.KEY_NAME, "wind_barrier");
                if (aoa.east_b.name == "(none)")  //if barrier is none, set it to null
                {
                    eastBarrier.Add(Constants.KEY_VALUE, null);
                }
                else
                {
                    JSONObject eastData = new JSONObjectClass();
                    eastData.Add(Constants.KEY_LMOD_FILE, aoa.east_b.getData());
                    eastBarrier.Add(Constants.KEY_VALUE, eastData);
                    eastBarrierProperties.Add(Constants.KEY_PLACEMENT, "east");
                }
                eastBarrier.Add(Constants.KEY_PROPERTIES, eastBarrierProperties);
                windBarriers.Add(eastBarrier);

                westBarrier.Add(Constants.KEY_NAME, "wind_barrier");
                if (aoa.west_b.name == "(none)")  //if barrier is none, set it to null
                {
                    westBarrier.Add(Constants.KEY_VALUE, null);
                }
                else
                {
                    JSONObject westData = new JSONObjectClass();
                    westData.Add(Constants.KEY_LMOD_FILE, aoa.west_b.getData());
                    westBarrier.Add(Constants.KEY_VALUE, westData);
                    westBarrierProperties.Add(Constants.KEY_PLACEMENT, "west");
                }
                westBarrier.Add(Constants.KEY_PROPERTIES, westBarrierProperties);
                windBarriers.Add(westBarrier);

                windBarriersParam.Add(Constants.KEY_VALUE, windBarriers);
                param.Add(windBarriersParam);

                waterErosion.Add(Constants.KEY_NAME, "water_erosion_loss");
                // The water erosion loss already stored in aoa.r_water is passed to the wind
                // request as an input.
                waterErosion.Add(Constants.KEY_VALUE, aoa.r_water);
                param.Add(waterErosion);

                rockFragmentsInput.Add(Constants.KEY_NAME, "soil_rock_fragments");
                rockFragmentsInput.Add(Constants.KEY_VALUE, aoa.rock_wind);
                param.Add(rockFragmentsInput);

                meta.Add(Constants.KEY_MODE, "async");

                return req;
            }
            catch (Exception e)
            {
                LOGGER.Error(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Builds a STIR request that asks for four result values. It has an empty management
        /// object, and end_start_set_choice is set to user. It returns a new root object holding
        /// the same meta and param instances as req, not req itself.
        /// </summary>
        public JSONObject stirRequest()
        {
            try
            {
                JSONObject input = new JSONObjectClass();
                JSONArray requestResults = new JSONArrayClass();
                JSONObject managementInput = new JSONObjectClass();
                JSONObject managementValue = new JSONObjectClass();
                JSONObject endStartInput = new JSONObjectClass();

                // add desired results to the request object
                requestResults.Add("OP_PTR");
                requestResults.Add("MAN_STIR");
                requestResults.Add("DURATION_IN_MAN");
                requestResults.Add("MAN_CROP_YEAR_STIR");
                meta.Add("request-results", requestResults);

                managementInput.Add(Constants.KEY_NAME, "management");
                managementInput.Add(Constants.KEY_VALUE, managementValue);

                endStartInput.Add(Constants.KEY_NAME, "end_start_set_choice");
                endStartInput.Add(Constants.KEY_VALUE, "user");

                param.Add(managementInput);
                param.Add(endStartInput);

                meta.Add(Constants.KEY_MODE, "async");
                input.Add(Constants.KEY_META, meta);
                input.Add(Constants.KEY_PARAMS, param);

                return input;
            }
            catch (Exception e)
            {
                LOGGER.Error(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Appends the report parameter and returns the shared root. The report builder reads
        /// aoa.ietReportData and aoa.wepsReportData directly, so both have to be filled in before
        /// this call.
        /// </summary>
        public JSONObject reportRequest(string fileName)
        {
            param.Add(createIETReportObject(fileName));
            return req;
        }

        /// <summary>
        /// Builds a standalone request with an empty meta and two parameters, comment first and
        /// then email. The local meta hides the field of the same name, so the builder's own root
        /// is left unchanged and any instance can serve this call.
        /// </summary>
        public JSONObject feedbackRequest(string email, string comment)
        {
            JSONObject request = new JSONObjectClass();
            JSONObject meta = new JSONObjectClass();
            JSONArray paramList = new JSONArrayClass();
            JSONObject commentObj = new JSONObjectClass();
            JSONObject emailObj = new JSONObjectClass();

            commentObj.Add(Constants.KEY_NAME, "comment");
            commentObj.Add(Constants.KEY_VALUE, comment);
            paramList.Add(commentObj);

            emailObj.Add(Constants.KEY_NAME, "email");
            emailObj.Add(Constants.KEY_VALUE, email);
            paramList.Add(emailObj);

            request.Add(Constants.KEY_META, meta);
            request.Add(Constants.KEY_PARAMS, paramList);

            return request;
        }

        /// <summary>
        /// Wraps the polygon in a GeoJSON-style Polygon object: a type entry and a coordinates
        /// array that holds exactly one ring from polyToJSON.
        /// </summary>
        private static JSONObject createGeo(ESRI.ArcGIS.Geometry.IPolygon poly)
        {
            JSONObject root = new JSONObjectClass();
            JSONArray coordinates = new JSONArrayClass();
            root.AddString(Constants.KEY_TYPE, "Polygon");
            coordinates.AddJSONArray(polyToJSON(poly));
            root.AddJSONArray(Constants.KEY_COORDINATES, coordinates);
            return root;
        }


        /// <summary>
        /// Writes the polygon's vertices as GeoJSON [longitude, latitude] pairs. If the last vertex differs
        /// from the first, the first is appended again so the ring is closed. A polygon with no
        /// vertices makes the last-vertex lookup fail.
        /// </summary>
        private static JSONArray polyToJSON(ESRI.ArcGIS.Geometry.IPolygon currentP)
        {
            JSONArray vertices = new JSONArrayClass();
            int i = 0;
            // Holds the first vertex. The (0, 0) start value is replaced on the first pass of the
            // loop.
            GeoCoordinate first = new GeoCoordinate(0.0, 0.0);
            foreach (GeoCoordinate coord in Utils.getCoordinates(currentP))
            {
                if (i == 0)
                    first = new GeoCoordinate(coord.Latitude, coord.Longitude);
                JSONArray vertex = new JSONArrayClass();
                vertex.AddDouble(coord.Longitude);
                vertex.AddDouble(coord.Latitude);
                vertices.AddJSONArray(vertex);
                i++;
            }            
            // Compares the first vertex with the last stored pair, read back as [longitude,
            // latitude]. Example: a square given as four corners without repeating the first
            // yields five pairs. A ring that already ends on its first point is left as it is.
            if (first.Longitude != (double)((JSONArray)vertices.get_Value(vertices.Count - 1)).get_Value(0) ||
                first.Latitude != (double)((JSONArray)vertices.get_Value(vertices.Count - 1)).get_Value(1))
            {
                JSONArray vertex = new JSONArrayClass();
                vertex.AddDouble(first.Longitude);
                vertex.AddDouble(first.Latitude);
                vertices.AddJSONArray(vertex);
            }
            return vertices;
        }


        /// <summary>
        /// Converts a management into an LMOD management object: path, name, an empty key, type
        /// MANAGEMENT, an empty meta and a params list of nine parameters. Each per-operation
        /// parameter holds one data entry per operation, in man_data order, so entry i of every
        /// array describes operation i. The model argument only changes how dates are written. On
        /// any exception the error text is shown in ErrorForm, and the caller gets null instead of
        /// an exception.
        /// </summary>
        public static JSONObject createLmodObject(IETManagement ietMan, string model)
        {
            try
            {
                JSONObject lmodData = new JSONObjectClass();
                JSONObject meta = new JSONObjectClass();
                JSONObject paramObject = new JSONObjectClass();
                JSONArray paramArray = new JSONArrayClass();
                JSONObject durationObj = new JSONObjectClass();
                JSONArray durationArray = new JSONArrayClass();
                JSONObject opDateObj = new JSONObjectClass();
                JSONArray endStartArray = new JSONArrayClass();
                JSONObject endStartObj = new JSONObjectClass();
                JSONArray opDateArray = new JSONArrayClass();
                JSONObject opPtrObj = new JSONObjectClass();
                JSONArray opPtrArray = new JSONArrayClass();
                JSONObject residueObj = new JSONObjectClass();
                JSONArray residueArray = new JSONArrayClass();
                JSONObject resAddedObj = new JSONObjectClass();
                JSONArray resAddedArray = new JSONArrayClass();
                JSONObject harvUnitsObj = new JSONObjectClass();
                JSONArray harvUnitsArray = new JSONArrayClass();
                JSONObject vegObj = new JSONObjectClass();
                JSONArray vegArray = new JSONArrayClass();
                JSONObject rowDirObj = new JSONObjectClass();
                JSONArray rowDirArray = new JSONArrayClass();

                lmodData.Add(Constants.KEY_PATH, ietMan.man.path);
                lmodData.Add(Constants.KEY_NAME, ietMan.name);
                lmodData.Add("key", "");
                lmodData.Add(Constants.KEY_TYPE, "MANAGEMENT");
                lmodData.Add(Constants.KEY_META, meta);
                lmodData.Add("params", paramObject);

                paramObject.Add("param", paramArray);

                // These nine entries are listed in the order they appear in params. Their contents
                // are filled in after the loop.
                paramArray.Add(durationObj);
                paramArray.Add(opDateObj);
                paramArray.Add(endStartObj);
                paramArray.Add(opPtrObj);
                paramArray.Add(vegObj);
                paramArray.Add(residueObj);
                paramArray.Add(rowDirObj);
                paramArray.Add(resAddedObj);
                paramArray.Add(harvUnitsObj);

                // An empty man_data skips the loop, which leaves every per-operation array empty
                // and never reads man_data[0].
                for (int iops = 0; iops < ietMan.man.man_data.Count; iops++)
                {
                    LMODData.ManagementDatum man_datum = ietMan.man.man_data.ElementAt(iops);

                    // Each operation year is shifted so the first operation falls in year 1.
                    // Example: with a first date in 2015, an operation dated 2017-04-10 becomes
                    // 0003-04-10. Month and day are kept unchanged, except that a 29 February
                    // whose shifted year is not a leap year becomes the 28th.
                    DateTime shiftedDate = man_datum.date.AddYears(1 - ietMan.man.man_data[0].date.Year);
                    // For r2 and stir the shifted year is lowered by one more, so the first
                    // operation falls in year 0000. Example: with a first date of 2015-03-01, the
                    // date 2017-04-10 shifts to 0003-04-10 and is written as 0002-04-10. The
                    // subtraction is done on the formatted text, which can express year 0000 even
                    // though DateTime cannot hold it.
                    if (model == "r2" || model == "stir")
                    {
                        string[] formattedDate = shiftedDate.ToString("yyyy-MM-dd").Split('-');
                        int year = int.Parse(formattedDate[0]);
                        year--;
                        string convertedDate = year.ToString("0000") + "-" + formattedDate[1] + "-" + formattedDate[2];
                        opDateArray.Add(convertedDate);
                    }
                    else
                    {
                        // All other models, weps included, keep the shifted date, with the first
                        // operation in year 0001.
                        opDateArray.Add(shiftedDate.ToString("yyyy-MM-dd"));
                    }
                    JSONObject endStartData = new JSONObjectClass();
                    // The end/start flag of each operation is written as an object holding a
                    // boolean value.
                    if (man_datum.interval)
                        endStartData.Add(Constants.KEY_VALUE, true);
                    else
                        endStartData.Add(Constants.KEY_VALUE, false);
                    endStartArray.Add(endStartData);

                    JSONObject opData = new JSONObjectClass();
                    // An operation, crop or residue with no name gets an object holding only a
                    // null file_key. Otherwise the object carries the file key and the path and
                    // name joined by two backslash characters. The crop check also treats a null
                    // name as empty, while the operation and residue checks compare only with the
                    // empty string.
                    if (man_datum.op.name == "")
                    {
                        opData.Add("file_key", null);
                    }
                    else
                    {
                        opData.Add(Constants.KEY_FKEY, man_datum.op.file_key);
                        opData.Add(Constants.KEY_VALUE, man_datum.op.path + "\\\\" + man_datum.op.name);
                    }
                    opPtrArray.Add(opData);

                    JSONObject cropData = new JSONObjectClass();
                    if (String.IsNullOrEmpty(man_datum.crop.name))
                    {
                        cropData.Add("file_key", null);
                    }
                    else
                    {
                        cropData.Add(Constants.KEY_FKEY, man_datum.crop.file_key);
                        cropData.Add(Constants.KEY_VALUE, man_datum.crop.path + "\\\\" + man_datum.crop.name);
                    }
                    vegArray.Add(cropData);

                    JSONObject resData = new JSONObjectClass();
                    if (man_datum.residue.name == "")
                    {
                        resData.Add("file_key", null);
                    }
                    else
                    {
                        resData.Add(Constants.KEY_FKEY, man_datum.residue.file_key);
                        resData.Add(Constants.KEY_VALUE, man_datum.residue.path + "\\\\" + man_datum.residue.name);
                    }
                    residueArray.Add(resData);

                    JSONObject dirData = new JSONObjectClass();
                    // Row direction is passed through unchanged, one object per operation.
                    dirData.Add(Constants.KEY_VALUE, man_datum.row_direction);
                    rowDirArray.Add(dirData);

                    // Residue amount and yield are sent as their strings, or as null when empty.
                    // Either way, both arrays keep one entry per operation.
                    if (man_datum.res_added != "")
                        resAddedArray.Add(man_datum.res_added);
                    else
                        resAddedArray.Add(null);
                    if (man_datum.@yield != "")
                        harvUnitsArray.Add(man_datum.@yield);
                    else
                        harvUnitsArray.Add(null);

                }
                // Duration is a single value for the whole management, from getDurationInMan, not
                // one value per operation.
                durationArray.Add(ietMan.getDurationInMan());

                durationObj.Add(Constants.KEY_NAME, "DURATION_IN_MAN");
                durationObj.Add(Constants.KEY_TYPE, "Int");
                durationObj.Add(Constants.KEY_UNIT, "year");
                durationObj.Add(Constants.KEY_DATA, durationArray);

                residueObj.Add(Constants.KEY_NAME, "EXT_RES_PTR");
                residueObj.Add(Constants.KEY_TYPE, "Ovr");
                // A single "dim" object naming OP_DATE is attached to every per-operation
                // parameter. This ties each of those arrays to the date list in opDateObj.
                JSONObject dim = new JSONObjectClass();
                dim.Add(Constants.KEY_NAME, "OP_DATE");
                residueObj.Add("dim", dim);
                residueObj.Add("file_type", "RESIDUE");
                residueObj.Add(Constants.KEY_DATA, residueArray);

                // The date array goes under OP_DATE.
                opDateObj.Add(Constants.KEY_NAME, "OP_DATE");
                opDateObj.Add(Constants.KEY_TYPE, "Dte");
                opDateObj.Add(Constants.KEY_UNIT, "date");
                opDateObj.Add("dim", dim);
                opDateObj.Add(Constants.KEY_DATA, opDateArray);

                endStartObj.Add(Constants.KEY_NAME, "MAN_OP_VEG_CROP_YEAR_END_START");
                endStartObj.Add(Constants.KEY_TYPE, "Bol");
                endStartObj.Add("dim", dim);
                endStartObj.Add(Constants.KEY_DATA, endStartArray);

                opPtrObj.Add(Constants.KEY_NAME, "OP_PTR");
                opPtrObj.Add(Constants.KEY_TYPE, "ObR");
                opPtrObj.Add("dim", dim);
                opPtrObj.Add("file_type", "OPERATION");
                opPtrObj.Add(Constants.KEY_DATA, opPtrArray);

                // The residue amounts collected in resAddedArray go under RES_ADDED in resAddedObj.
                // The crop pointers collected in vegArray go under VEG_PTR in vegObj.
                resAddedObj.Add(Constants.KEY_NAME, "RES_ADDED");
                resAddedObj.Add(Constants.KEY_TYPE, "Flt");
                resAddedObj.Add(Constants.KEY_UNIT, "pound/acre");
                resAddedObj.Add("dim", dim);
                resAddedObj.Add(Constants.KEY_DATA, resAddedArray);

                harvUnitsObj.Add(Constants.KEY_NAME, "MAN_OP_VEG_NUM_HARV_UNITS");
                harvUnitsObj.Add(Constants.KEY_TYPE, "Flt");
                harvUnitsObj.Add("dim", dim);
                harvUnitsObj.Add(Constants.KEY_DATA, harvUnitsArray);

                vegObj.Add(Constants.KEY_NAME, "VEG_PTR");
                vegObj.Add(Constants.KEY_TYPE, "Ovr");
                vegObj.Add("dim", dim);
                vegObj.Add("file_type", "VEGETATION");
                vegObj.Add(Constants.KEY_DATA, vegArray);

                rowDirObj.Add(Constants.KEY_NAME, "ROW_DIRECTION");
                rowDirObj.Add(Constants.KEY_TYPE, "Ovr");
                rowDirObj.Add("dim", dim);
                rowDirObj.Add(Constants.KEY_DATA, rowDirArray);

                return lmodData;
            }
            catch (Exception e)
            {                
                // Failures here are shown to the user rather than logged and rethrown. Callers
                // such as rusle2Request and wepsRequest then receive null in place of the LMOD
                // object.
                ErrorForm.show(e.ToString());
                return null;
            }            
        }

        /// <summary>
        /// Builds the report parameter named KEY_IETDATA from values already stored in
        /// aoa.ietReportData: header, management, water and wind erosion inputs, soil inputs, STIR
        /// and SCI values, and one rotation row per operation. The file name passed in goes into
        /// the header next to the report's own fields.
        /// </summary>
        private JSONObject createIETReportObject(string fileName)
        {
            IETReportData ietReportData;

            JSONObject root = new JSONObjectClass();
            JSONObject ietDataInput = new JSONObjectClass();
            JSONObject headerInput = new JSONObjectClass();
            JSONObject managementInput = new JSONObjectClass();
            JSONObject waterErosionInput = new JSONObjectClass();
            JSONObject windErosionInput = new JSONObjectClass();
            JSONObject soilWaterInput = new JSONObjectClass();
            JSONObject soilWindInput = new JSONObjectClass();
            JSONObject stirSciInput = new JSONObjectClass();
            JSONObject rotationInput = new JSONObjectClass();
            JSONArray rotationInputData = new JSONArrayClass();

            // build the ietReport object from local calculations.
            ietReportData = aoa.ietReportData;

            // build a IET report object
            headerInput.Add(Constants.KEY_AOA_NAME, ietReportData.aoaName);
            headerInput.Add(Constants.KEY_FILE_NAME, fileName);
            headerInput.Add(Constants.KEY_ASSESSMENT_DATE, ietReportData.assessmentDate);
            headerInput.Add(Constants.KEY_COUNTY, ietReportData.county);
            headerInput.Add(Constants.KEY_STATE, ietReportData.state);

            managementInput.Add(Constants.KEY_CROP_ROTATION, ietReportData.cropRotation);
            managementInput.Add(Constants.KEY_FUEL_TYPE, ietReportData.fuelType);

            waterErosionInput.Add(Constants.KEY_CONTOURING, ietReportData.contouring);
            waterErosionInput.Add(Constants.KEY_STRIP_BARRIER, ietReportData.stripBarrier);
            waterErosionInput.Add(Constants.KEY_HYDRAULIC_ELEMENT, ietReportData.hydraulicElement);
            waterErosionInput.Add(Constants.KEY_STRIPCROPPING, ietReportData.stripcropping);
            waterErosionInput.Add(Constants.KEY_CLIMATE_FILE, ietReportData.climateFile);

            // Wind Erosion Input
            windErosionInput.Add(Constants.KEY_FIELD_LENGTH, ietReportData.fieldLength);
            windErosionInput.Add(Constants.KEY_FIELD_WIDTH, ietReportData.fieldWidth);
            windErosionInput.Add(Constants.KEY_ORIENTATION, ietReportData.orientation);
            windErosionInput.Add(Constants.KEY_NORTH_BARRIER, ietReportData.northBarrier);
            windErosionInput.Add(Constants.KEY_SOUTH_BARRIER, ietReportData.southBarrier);
            windErosionInput.Add(Constants.KEY_EAST_BARRIER, ietReportData.eastBarrier);
            windErosionInput.Add(Constants.KEY_WEST_BARRIER, ietReportData.westBarrier);
            windErosionInput.Add(Constants.KEY_CLIMATE_STATION, ietReportData.climateStation);
            windErosionInput.Add(Constants.KEY_WIND_STATION, ietReportData.windStation);

            // Soil Water Input
            soilWaterInput.Add(Constants.KEY_SOIL_MAPUNIT, ietReportData.mapunit_water);
            soilWaterInput.Add(Constants.KEY_SOIL_COMPONENT, ietReportData.soilComponent_water);
            soilWaterInput.Add(Constants.KEY_SLOPE_LENGTH, ietReportData.slopeLength);
            soilWaterInput.Add(Constants.KEY_STEEPNESS, ietReportData.steepness);
            soilWaterInput.Add(Constants.KEY_SLOPE_SHAPE, ietReportData.slopeShape);
            soilWaterInput.Add(Constants.KEY_SOIL_LOSS_TOLERANCE, ietReportData.soilLossTolerance_water);
            soilWaterInput.Add(Constants.KEY_SOIL_LOSS_SIMULATED, ietReportData.soilLossSimulated_water);

            // Soil Wind Input
            soilWindInput.Add(Constants.KEY_SOIL_MAPUNIT, ietReportData.mapunit_wind);
            soilWindInput.Add(Constants.KEY_SOIL_COMPONENT, ietReportData.soilComponent_wind);
            soilWindInput.Add(Constants.KEY_TOTAL_BIOMASS_RESIDUE, ietReportData.totalBiomassResidue);
            soilWindInput.Add(Constants.KEY_SOIL_LOSS_TOLERANCE, ietReportData.soilLossTolerance_wind);
            soilWindInput.Add(Constants.KEY_SOIL_LOSS_SIMULATED, ietReportData.soilLossSimulated_wind);

            // Stir and SCI Input
            stirSciInput.Add(Constants.KEY_AVG_STIR, ietReportData.averageStir);
            stirSciInput.Add(Constants.KEY_AVG_PM10, ietReportData.averagePm10);
            stirSciInput.Add(Constants.KEY_AVG_FUEL_USE, ietReportData.averageFuelUse);
            stirSciInput.Add(Constants.KEY_SCI, ietReportData.sci);
            stirSciInput.Add(Constants.KEY_OM, ietReportData.om);
            stirSciInput.Add(Constants.KEY_FO, ietReportData.fo);
            stirSciInput.Add(Constants.KEY_ER, ietReportData.er);

            // Crop Rotation Input
            rotationInput.Add(Constants.KEY_TOTAL_STIR, ietReportData.totalStir);
            rotationInput.Add(Constants.KEY_TOTAL_FUEL_USE, ietReportData.totalFuelUse);

            // Iterate through all the managements
            List<CropYear> cyStirs = ietReportData.management.getCropYearStirValues();
            // Rows follow the operations of the report management. intervalData is read at the
            // same index, so it needs at least as many entries as man_data. A null interval entry
            // fills all eight interval columns with empty strings.
            for (int iops = 0; iops < ietReportData.management.man.man_data.Count; iops++)
            {
                LMODData.ManagementDatum datum = ietReportData.management.man.man_data[iops];
                IntervalData intvlData = ietReportData.intervalData[iops];
                JSONObject rotationInputField = new JSONObjectClass();
                // The date is written relative to the first operation's date by
                // Utils.dateToZeroBasedString.
                rotationInputField.Add(Constants.KEY_DATE, Utils.dateToZeroBasedString(datum.date, ietReportData.management.man.man_data[0].date));
                rotationInputField.Add(Constants.KEY_OPERATION, datum.op.name);
                rotationInputField.Add(Constants.KEY_CROP, datum.crop.name);
                // Surface residue comes from the WEPS report crop year whose end date falls on the
                // same calendar day as the operation. Its residue value is multiplied by 100 and
                // passed to Utils.ToSignificantDigitsString with 2. Example: a residue of 0.4567
                // is passed on as 45.67.
                rotationInputField.Add(Constants.KEY_SURF_RES,
                    Utils.ToSignificantDigitsString(
                        aoa.wepsReportData.data.Find(cy => DateTime.Equals(cy.endDate.Date, datum.date.Date)).residue * 100, 2));
                if (intvlData != null)
                {
                    // Interval years use the 0.## format, so 1.5 prints as 1.5 and 2.0 as 2. The
                    // other interval values go through the same two-significant-digit helper as
                    // surface residue.
                    rotationInputField.Add(Constants.KEY_INTERVAL_YEARS, intvlData.interval_years.ToString("0.##"));
                    rotationInputField.Add(Constants.KEY_INTERVAL_STIR, Utils.ToSignificantDigitsString(intvlData.stir, 2));
                    rotationInputField.Add(Constants.KEY_INTERVAL_FUEL_USE, Utils.ToSignificantDigitsString(intvlData.fuel, 2));
                    rotationInputField.Add(Constants.KEY_INTERVAL_WATER_EROSION, Utils.ToSignificantDigitsString(intvlData.waterErosion, 2));
                    rotationInputField.Add(Constants.KEY_INTERVAL_WIND_EROSION, Utils.ToSignificantDigitsString(intvlData.windErosion, 2));
                    rotationInputField.Add(Constants.KEY_CREEP_SALTATION, Utils.ToSignificantDigitsString(intvlData.creepSaltation, 2));
                    rotationInputField.Add(Constants.KEY_SUSPENSION, Utils.ToSignificantDigitsString(intvlData.suspension, 2));
                    rotationInputField.Add(Constants.KEY_PM10, Utils.ToSignificantDigitsString(intvlData.pm10, 2));
                }
                else
                {
                    rotationInputField.Add(Constants.KEY_INTERVAL_YEARS, "");
                    rotationInputField.Add(Constants.KEY_INTERVAL_STIR, "");
                    rotationInputField.Add(Constants.KEY_INTERVAL_FUEL_USE, "");
                    rotationInputField.Add(Constants.KEY_INTERVAL_WATER_EROSION, "");
                    rotationInputField.Add(Constants.KEY_INTERVAL_WIND_EROSION, "");
                    rotationInputField.Add(Constants.KEY_CREEP_SALTATION, "");
                    rotationInputField.Add(Constants.KEY_SUSPENSION, "");
                    rotationInputField.Add(Constants.KEY_PM10, "");
                }
                rotationInputField.Add(Constants.KEY_YIELD, datum.@yield);
                rotationInputField.Add(Constants.KEY_YIELD_UNIT, datum.yield_unit);
                rotationInputField.Add(Constants.KEY_RESIDUE, datum.residue.name);
                if (datum.res_added.Length == 0)
                    rotationInputField.Add(Constants.KEY_RES_AMOUNT, "");
                else
                    rotationInputField.Add(Constants.KEY_RES_AMOUNT, datum.res_added);
                rotationInputData.Add(rotationInputField);
            }
            rotationInput.Add(Constants.KEY_DATA, rotationInputData);

            // assemble the input
            ietDataInput.Add(Constants.KEY_HEADER, headerInput);
            ietDataInput.Add(Constants.KEY_MANAGEMENT, managementInput);
            ietDataInput.Add(Constants.KEY_WATER_EROSION, waterErosionInput);
            ietDataInput.Add(Constants.KEY_WIND_EROSION, windErosionInput);
            ietDataInput.Add(Constants.KEY_SOIL_WATER, soilWaterInput);
            ietDataInput.Add(Constants.KEY_SOIL_WIND, soilWindInput);
            ietDataInput.Add(Constants.KEY_STIR_SCI, stirSciInput);
            ietDataInput.Add(Constants.KEY_ROTATION, rotationInput);

            // Finally add request object to root.            
            root.Add(Constants.KEY_NAME, Constants.KEY_IETDATA);
            root.Add(Constants.KEY_VALUE, ietDataInput);
            return root;
        }
    }
}
