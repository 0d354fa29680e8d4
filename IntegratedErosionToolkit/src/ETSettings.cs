/*
 * Declares enumerations for run status, model choice and aspect, whose values are compass bearings
 * in degrees.
 */
namespace IntegratedErosionToolkit {
    public enum Status { RUNNING, COMPLETE, FAILED, CANCELLED, BLANK, ARCHIVE };
    public enum Model { WEPP, WEPS };
    public enum Aspect { North = 0, East = 90, South = 180, West = 270 };
}
