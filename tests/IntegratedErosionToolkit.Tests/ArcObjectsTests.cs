/*
 * Exercises the add-in's geometry helpers and its layer picker against ArcObjects types. The first
 * test builds a small box polygon from GeoJSON, gives it a spatial reference, and checks its area,
 * width and length, bounding area, centroid and vertices, plus a GeoJSON round trip. The second
 * test writes two one-feature shapefiles with CreateLayerFile, opens them as layers and drives
 * FormLoadAoA to pick one. Each test begins with WizardHost.EnterScratch in the constructor, which
 * xUnit runs afresh for every test.
 */
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using IntegratedErosionToolkit.Internal;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    // Through the add-in's code that runs on the ArcObjects stand-in (stubs/ArcObjects) and is in the build.
    public class ArcObjectsTests
    {
        public ArcObjectsTests()
        {
            WizardHost.EnterScratch();
        }

        [Fact]
        public void AFieldsAreaSizeCentroidAndGeoJSONComeFromItsPolygon()
        {
            // A ring 0.01 degree on each side, with its south-west corner at (-98, 38.5), closed
            // by repeating its first point. Because it is an axis-aligned box, its bounding
            // rectangle is the polygon itself, so the bounding area asserted below equals the
            // polygon area.
            const string box = "{\"type\":\"Polygon\",\"coordinates\":[[[-98,38.5],[-98,38.51],[-97.99,38.51],[-97.99,38.5],[-98,38.5]]]}";
            var field = (IPolygon)Utils.geoJSONTOPolygon(box);
            field.SpatialReference = new SpatialReferenceEnvironmentClass().CreateGeographicCoordinateSystem(4326);

            Assert.Equal(239.26, Calculation.getESRIArea(field), 2);
            var widthLength = Calculation.get_length_width(0, field, "Rectangle");
            Assert.Equal(2834.2, widthLength.Item1, 1);
            Assert.Equal(3677.4, widthLength.Item2, 1);
            Assert.Equal(239.26, Calculation.getBoundingArea(field, "Rectangle"), 2);
            GeoCoordinate centroid = Utils.getCentroid(field);
            // The centroid of the box is its midpoint: (38.5 + 38.51) / 2 = 38.505 and (-98 +
            // -97.99) / 2 = -97.995.
            Assert.Equal(38.505, centroid.Latitude, 6);
            Assert.Equal(-97.995, centroid.Longitude, 6);
            Assert.All(Utils.getCoordinates(field), vertex => Assert.InRange(vertex.Latitude, 38.5, 38.51));

            // Round trip: the polygon written as GeoJSON and read back must compare equal under
            // polygonsEqual.
            string json = Utils.polygonToGeoJSON(field).ToJSONString(null);
            Assert.True(Utils.polygonsEqual((IPolygon2)Utils.geoJSONTOPolygon(json), (IPolygon2)field));
            Assert.Contains("\"aoa_geometry\"", new RequestBuilder().soilRequest(field).ToJSONString(null));
        }

        [Fact]
        public void LoadAoAsOffersTheMapsLayersAndGivesBackTheChosenOne()
        {
            var doc = new MxApplication().Document;
            var layers = new List<IFeatureLayer> { doc.OpenShapefile(CreateLayerFile("north")), doc.OpenShapefile(CreateLayerFile("south")) };

            var load = new FormLoadAoA(layers);
            var list = (ListBox)load.Controls["lb_layers"];
            // The list shows the layers' names in the order the list was given, north then south.
            Assert.Equal(new object[] { "north", "south" }, list.Items.Cast<object>());
            load.Show();
            list.SelectedIndex = 1;
            ((System.Windows.Forms.Button)load.Controls["btn_add"]).PerformClick();

            Assert.Equal(DialogResult.OK, load.DialogResult);
            Assert.Same(layers[1], load.selectedLayer);
            IFeature aoa = load.selectedLayer.FeatureClass.GetFeature(0);
            // Index 2 is AoA_Name, the third field CreateLayerFile adds after OBJECTID and Shape.
            Assert.Equal("AoA 1", aoa.get_Value(2));
        }

        // An IET layer file with one AoA, made with the calls the add-in's createLayer and copyAndLoadLU make.
        static string CreateLayerFile(string name)
        {
            IFieldsEdit fields = new FieldsClass();
            IFieldEdit field = new FieldClass();
            field.Name = "OBJECTID";
            field.Type = esriFieldType.esriFieldTypeOID;
            fields.AddField(field);
            IGeometryDefEdit geometryDef = new GeometryDefClass();
            geometryDef.SpatialReference = new SpatialReferenceEnvironmentClass().CreateGeographicCoordinateSystem(4326);
            field = new FieldClass();
            field.Name = "Shape";
            field.Type = esriFieldType.esriFieldTypeGeometry;
            field.GeometryDef = geometryDef;
            fields.AddField(field);
            field = new FieldClass();
            field.Name = "AoA_Name";
            field.Type = esriFieldType.esriFieldTypeString;
            fields.AddField(field);

            // The shapefiles are written to the current directory, and the returned path points
            // there too.
            var workspace = (IFeatureWorkspace)new ShapefileWorkspaceFactoryClass().OpenFromFile(Directory.GetCurrentDirectory(), 0);
            IFeatureClass featureClass = workspace.CreateFeatureClass(name + ".shp", fields, null, null, esriFeatureType.esriFTSimple, "Shape", null);
            IFeature feature = featureClass.CreateFeature();
            // A triangle given as Esri JSON rings, its last point repeating the first;
            // set_Value(2) then fills AoA_Name.
            feature.Shape = ESRI.ArcGIS.SOESupport.Conversion.ToGeometry("{\"rings\":[[[-98,38.5],[-98,38.51],[-97.99,38.51],[-98,38.5]]]}", esriGeometryType.esriGeometryPolygon);
            feature.set_Value(2, "AoA 1");
            feature.Store();
            return Path.Combine(Directory.GetCurrentDirectory(), name + ".shp");
        }
    }
}
