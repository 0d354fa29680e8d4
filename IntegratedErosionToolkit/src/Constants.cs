/*
 * Gathers the fixed strings the toolkit uses as names: keys for structured request, response and
 * report data, and a final unprefixed group of names such as OBJECTID, Shape and GUID. Together
 * with the slope grid column enum, it holds no state and no logic. Code elsewhere looks up and
 * writes values under these exact spellings, so changing a value changes what is read or written
 * under it. Several keys deliberately share one string under different constant names.
 */
using System;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Every member is static, so an instance made through the empty constructor carries nothing;
    /// callers can use the members without creating one.
    /// </summary>
    public class Constants
    {
        public Constants()
        {
        }

        /// <summary>
        /// Column order of the slope segment grid.
        /// </summary>
        public enum dgv3_cols { Segment, Steepness, Length };

        /// <summary>
        /// These are static readonly rather than const. They are read at run time instead of being
        /// copied into callers when compiled, but for the same reason they cannot appear as switch
        /// case labels or attribute arguments.
        /// </summary>
        public static readonly String KEY_PROPERTIES = "properties";
        public static readonly String KEY_META = "metainfo";
        public static readonly String KEY_PARAMS = "parameter";
        public static readonly String KEY_GEO = "geometry";
        public static readonly String KEY_CRS = "crs";
        public static readonly String KEY_LMOD_FILE = "lmod_file";
        public static readonly String KEY_RESULTS = "result";
        public static readonly String KEY_FEATURES = "features";
        public static readonly String KEY_COORDINATES = "coordinates";
        public static readonly String KEY_MGMT = "managements";
        public static readonly String KEY_BARRIERS = "barriers";
        public static readonly String KEY_DATA = "data";
        public static readonly String KEY_REPORT = "report";
        /// <summary>
        /// The values keep their exact case, as here with a capital C among lowercase neighbours.
        /// Any comparison that is case-sensitive needs the spelling copied exactly as it stands.
        /// </summary>
        public static readonly String KEY_COMPONENTS = "Components";
        public static readonly String KEY_NAME = "name";
        public static readonly String KEY_VALUE = "value";
        /// <summary>
        /// Soil record keys. KEY_SOIL_LENGTH below holds the same string as KEY_LENGTH_R, so either
        /// name reads and writes the same entry.
        /// </summary>
        public static readonly String KEY_MUKEY = "mukey";
        public static readonly String KEY_MUNAME = "muname";
        public static readonly String KEY_MUSYM = "musym";
        public static readonly String KEY_COKEY = "cokey";
        public static readonly String KEY_COMPNAME = "compname";
        public static readonly String KEY_SLOPE_R = "slope_r";
        public static readonly String KEY_LENGTH_R = "length_r";
        public static readonly String KEY_WATER_HORIZONS = "water horizons";
        public static readonly String KEY_WIND_HORIZONS = "wind horizons";
        public static readonly String KEY_LUID = "land_unit_id";
        public static readonly String KEY_K_FACTOR = "kffact";
        public static readonly String KEY_T_FACTOR = "tfact";
        public static readonly String KEY_OM_R = "om_r";
        public static readonly String KEY_AREA_PCT = "area_pct";
        public static readonly String KEY_R2NAME = "r2_r2name";
        public static readonly String KEY_SANDTOTAL_R = "sandtotal_r";
        public static readonly String KEY_HZDEPT_R = "hzdept_r";
        public static readonly String KEY_SOIL_LENGTH = "length_r";

        public static readonly String KEY_SOIL_PERCENT = "percent_of_aoi";
        public static readonly String KEY_FRAG = "fragvol_r";
        public static readonly String KEY_ACRES = "acres_in_aoi";
        public static readonly String KEY_MODE = "mode";
        public static readonly String KEY_KEEP_RESULTS = "keep_results";
        public static readonly String KEY_TYPE = "type";
        public static readonly String KEY_MU_NAME = "ssurgo_muname";
        /// <summary>
        /// Keys ending in Ptr are camel case, unlike the snake case soil keys above, so a single
        /// naming rule cannot rebuild them.
        /// </summary>
        public static readonly String KEY_SOILPTR = "soilPtr";
        public static readonly String KEY_CLIMATE_PTR = "climatePtr";
        public static readonly String KEY_ROCK_FRAG = "rockCover";
        public static readonly String KEY_UNIT = "unit";
        public static readonly String KEY_STEEPNESS = "steepness";
        public static readonly String KEY_LENGTH = "length";
        public static readonly String KEY_LAT = "latitude";
        public static readonly String KEY_LONG = "longitude";
        public static readonly String KEY_FKEY = "file_key";
        public static readonly String KEY_LMOD_DATA = "lmodData";
        public static readonly String KEY_MAN_PTR = "mgmtPtr";
        public static readonly String KEY_PLACEMENT = "placement";
        public static readonly String KEY_WIDTH = "width";
        public static readonly String KEY_HEIGHT = "height";
        public static readonly String KEY_ROWS = "rows";
        public static readonly String KEY_POROSITY = "porosity";

        /// <summary>
        /// Keys whose names point to path, first and next poll, status and suid values; they are
        /// plain strings with no behaviour attached here.
        /// </summary>
        public static readonly String KEY_PATH = "path";
        public static readonly String KEY_FPOLL = "first_poll";
        public static readonly String KEY_POLL = "next_poll";
        public static readonly String KEY_STATUS = "status";
        public static readonly String KEY_SUID = "suid";

        public static readonly String KEY_KEYWORDS = "keywords";
        /// <summary>
        /// Casing and separators vary inside this group: one key is upper case with underscores,
        /// and the start date key contains a dot. Each has to be used exactly as written.
        /// </summary>
        public static readonly String KEY_DAY_IN_SIM = "DAY_IN_SIM";
        public static readonly String KEY_UNITS = "units";
        public static readonly String KEY_START_DATE = "output.startdate";

        public static readonly String KEY_IMAGE = "image";
        public static readonly String KEY_TIMESTAMP = "tstamp";
        public static readonly String KEY_ERROR = "error";

        /// <summary>
        /// KEY_STRIP holds the same string as KEY_STRIP_BARRIER further down, so entries written
        /// under one are found under the other.
        /// </summary>
        public static readonly String KEY_CONTOURS = "contour";
        public static readonly String KEY_STRIP = "strip_barrier";
        public static readonly String KEY_DIVERSION = "diversion";
        public static readonly String KEY_CLIMATE = "climate";

        public static String KEY_RS_SKIP = "rs_skip";

        /// <summary>
        /// Upper-case keys, separate from the lowercase om_factor, er_factor and fo_factor keys and
        /// from om, er and fo, which all hold different strings.
        /// </summary>
        public static readonly String KEY_SOIL_COND_INDEX_OM_SUBFACTOR = "SOIL_COND_INDEX_OM_SUBFACTOR";
        public static readonly String KEY_SOIL_COND_INDEX_ER_SUBFACTOR = "SOIL_COND_INDEX_ER_SUBFACTOR";
        public static readonly String KEY_SOIL_COND_INDEX_FO_SUBFACTOR = "SOIL_COND_INDEX_FO_SUBFACTOR";

        public static readonly String KEY_AOAS = "aoas";
        public static readonly String KEY_AOA = "aoa";
        public static readonly String KEY_LAYER = "layer";

        public static readonly String KEY_MANAGEMENT = "management";

        public static readonly String KEY_WEPS_RUNS = "weps_runs";
        public static readonly String KEY_RUN_DATE = "rundate";

        public static readonly String KEY_CLIENT = "client";
        public static readonly String KEY_FARM = "farm";
        public static readonly String KEY_TRACT = "tract";

        public static readonly String KEY_LOCATION = "location";
        public static readonly String KEY_SOIL = "soil";
        public static readonly String KEY_CLIGEN = "cligen";
        public static readonly String KEY_WINDGEN = "windgen";

        public static readonly String KEY_ELEVATION = "elevation";

        /// <summary>
        /// Their names match the AoA fields x_len, y_len, radius, area and orientation. Note that
        /// x_len and y_len map to x_length and y_length, not to the field names themselves.
        /// </summary>
        public static readonly String KEY_X_LEN = "x_length";
        public static readonly String KEY_Y_LEN = "y_length";
        public static readonly String KEY_RADIUS = "radius";
        public static readonly String KEY_AREA = "area";
        public static readonly String KEY_ORIENTATION = "orientation";

        public static readonly String KEY_SHAPE = "shape";

        /// <summary>
        /// Keys for per-period entries: the period, its key and its crop.
        /// </summary>
        public static readonly String KEY_EROSION_PERIODS = "erosion_periods";
        public static readonly String KEY_PERIOD = "period";
        public static readonly String KEY_PERIOD_KEY = "period_key";
        public static readonly String KEY_CROP = "crop";

        /// <summary>
        /// Each measure from here to pm10 comes as three keys: the base name plus versions with
        /// _lowerlimit and _upperlimit appended. For example, KEY_PM10 is pm10, KEY_PM10_L is
        /// pm10_lowerlimit and KEY_PM10_U is pm10_upperlimit.
        /// </summary>
        public static readonly String KEY_GROSS_LOSS = "gross_loss";
        public static readonly String KEY_GROSS_LOSS_L = "gross_loss_lowerlimit";
        public static readonly String KEY_GROSS_LOSS_U = "gross_loss_upperlimit";

        public static readonly String KEY_TOT_LOSS = "tot_loss";
        public static readonly String KEY_TOT_LOSS_L = "tot_loss_lowerlimit";
        public static readonly String KEY_TOT_LOSS_U = "tot_loss_upperlimit";

        public static readonly String KEY_CRP_SALT = "crp_salt";
        public static readonly String KEY_CRP_SALT_L = "crp_salt_lowerlimit";
        public static readonly String KEY_CRP_SALT_U = "crp_salt_upperlimit";

        public static readonly String KEY_SUSPEN = "suspension";
        public static readonly String KEY_SUSPEN_L = "suspension_lowerlimit";
        public static readonly String KEY_SUSPEN_U = "suspension_upperlimit";

        public static readonly String KEY_PM10 = "pm10";
        public static readonly String KEY_PM10_L = "pm10_lowerlimit";
        public static readonly String KEY_PM10_U = "pm10_upperlimit";

        public static readonly String KEY_PEROSITY = "perosity";

        /// <summary>
        /// The score key and the factor keys used next to it.
        /// </summary>
        public static readonly String KEY_SCI = "sci";
        public static readonly String KEY_ENERGY = "energy";

        public static readonly String KEY_OM_FACTOR = "om_factor";
        public static readonly String KEY_ER_FACTOR = "er_factor";
        public static readonly String KEY_FO_FACTOR = "fo_factor";

        /// <summary>
        /// KEY_WIND and KEY_WATER hold the same strings as KEY_WIND_EROSION and KEY_WATER_EROSION
        /// below, so the two names in each pair are interchangeable.
        /// </summary>
        public static readonly String KEY_WIND = "wind_erosion";
        public static readonly String KEY_WATER = "water_erosion";
        public static readonly String KEY_AVG_ALL_STIR = "avg_all_stir";

        public static readonly String KEY_TEXTURE_MULT = "texture_mult";

        public static readonly String KEY_ROCK = "rock";
        public static readonly String KEY_IETDATA = "iet_data";

        /// <summary>
        /// Report header keys: area name, file name, rotation, location and the chosen water soil's
        /// map unit and component.
        /// </summary>
        public static readonly String KEY_HEADER = "header";
        public static readonly String KEY_AOA_NAME = "aoa_name";
        public static readonly String KEY_FILE_NAME = "file_name";
        public static readonly String KEY_CROP_ROTATION = "crop_rotation";
        public static readonly String KEY_COUNTY = "county";
        public static readonly String KEY_STATE = "state";
        public static readonly String KEY_SOIL_WATER = "soil_water";
        public static readonly String KEY_SOIL_MAPUNIT = "mapunit";
        public static readonly String KEY_SOIL_COMPONENT = "soil_component";

        public static readonly String KEY_WATER_EROSION = "water_erosion";
        public static readonly String KEY_WIND_EROSION = "wind_erosion";

        public static readonly String KEY_SLOPE_LENGTH = "slope_length";
        public static readonly String KEY_SLOPE_SHAPE = "slope_shape";

        /// <summary>
        /// KEY_STRIP_BARRIER is defined twice in effect, here and as KEY_STRIP above, both as
        /// strip_barrier. KEY_STRIPCROPPING is a different string.
        /// </summary>
        public static readonly String KEY_CONTOURING = "contouring";
        public static readonly String KEY_STRIP_BARRIER = "strip_barrier";
        public static readonly String KEY_HYDRAULIC_ELEMENT = "hydraulic_element";
        public static readonly String KEY_STRIPCROPPING = "stripcropping";

        public static readonly String KEY_SOIL_LOSS_TOLERANCE = "soil_loss_tolerance";
        public static readonly String KEY_STIR = "stir";
        public static readonly String KEY_OM = "om";
        public static readonly String KEY_FO = "fo";
        public static readonly String KEY_ER = "er";

        public static readonly String KEY_SOIL_WIND = "soil_wind";

        /// <summary>
        /// The four barrier keys line up with the north_b, south_b, east_b and west_b fields of
        /// AoA.
        /// </summary>
        public static readonly String KEY_FIELD_WIDTH = "field_width";
        public static readonly String KEY_FIELD_LENGTH = "field_length";

        public static readonly String KEY_NORTH_BARRIER = "north_barrier";
        public static readonly String KEY_SOUTH_BARRIER = "south_barrier";
        public static readonly String KEY_EAST_BARRIER = "east_barrier";
        public static readonly String KEY_WEST_BARRIER = "west_barrier";

        public static readonly String KEY_ROTATION = "rotation";

        public static readonly String KEY_DATE = "date";
        public static readonly String KEY_OPERATION = "operation";
        public static readonly String KEY_SURF_RES = "surface_residue";

        public static readonly String KEY_FUEL_TYPE = "fuel_type";

        /// <summary>
        /// KEY_SUSPENSION holds the same string as KEY_SUSPEN, and KEY_CREEP_SALTATION differs from
        /// KEY_CRP_SALT.
        /// </summary>
        public static readonly String KEY_CREEP_SALTATION = "creep_saltation";
        public static readonly String KEY_SUSPENSION = "suspension";
        public static readonly String KEY_YIELD = "yield";
        public static readonly String KEY_YIELD_UNIT = "yield_unit";

        public static readonly String KEY_ASSESSMENT_DATE = "assessment_date";
        public static readonly String KEY_CLIMATE_FILE = "climate_file";
        public static readonly String KEY_SOIL_LOSS_SIMULATED = "soil_loss_simulated";
        public static readonly String KEY_CLIMATE_STATION = "climate_station";
        public static readonly String KEY_WIND_STATION = "wind_station";

        /// <summary>
        /// Summary and interval keys. Avg, total and interval variants of a measure are separate
        /// strings and do not alias one another.
        /// </summary>
        public static readonly String KEY_STIR_SCI = "stir_sci";
        public static readonly String KEY_AVG_STIR = "avg_stir";
        public static readonly String KEY_AVG_PM10 = "avg_pm10";
        public static readonly String KEY_AVG_FUEL_USE = "avg_fuel_use";
        public static readonly String KEY_TOTAL_STIR = "total_stir";
        public static readonly String KEY_TOTAL_FUEL_USE = "total_fuel_use";
        public static readonly String KEY_INTERVAL_STIR = "interval_stir";
        public static readonly String KEY_INTERVAL_FUEL_USE = "interval_fuel_use";
        public static readonly String KEY_INTERVAL_WATER_EROSION = "interval_water_erosion";
        public static readonly String KEY_INTERVAL_WIND_EROSION = "interval_wind_erosion";
        public static readonly String KEY_TOTAL_BIOMASS_RESIDUE = "total_biomass_residue";
        public static readonly String KEY_INTERVAL_YEARS = "interval_years";
        public static readonly String KEY_RES_AMOUNT = "residue_amount";
        public static readonly String KEY_RESIDUE = "residue";

        /// <summary>
        /// Names without the KEY_ prefix, with mixed case. WATER_EROSION and WIND_EROSION are the
        /// shortened water_eros and wind_eros, not the water_erosion and wind_erosion held by the
        /// KEY_ constants, so the two sets cannot be swapped.
        /// </summary>
        public static readonly String OBJECT_ID = "OBJECTID";
        public static readonly String SHAPE = "Shape";
        public static readonly String AOA_NAME = "AoA_Name";
        public static readonly String LAYER_NAME = "layer_name";
        public static readonly String LU_ID = "lu_id";
        public static readonly String TRACT_NUM = "tract_num";
        public static readonly String CLU_FARM = "clu_farm";
        public static readonly String LAT = "lat";
        public static readonly String LONG = "long";
        public static readonly String LU_STATUS = "lu_status";
        public static readonly String GUID = "GUID";
        /// <summary>
        /// The scenario name, followed by the water and wind soil names and their paired _s_T and
        /// _eros names.
        /// </summary>
        public static readonly String SCENARIO = "scenario";
        public static readonly String WATER_SOIL = "water_soil";
        public static readonly String WATER_S_T = "water_s_T";
        public static readonly String WATER_EROSION = "water_eros";
        public static readonly String WIND_SOIL = "wind_soil";
        public static readonly String WIND_S_T = "wind_s_T";
        public static readonly String WIND_EROSION = "wind_eros";
    }
}
