/*
 * Checks that an ExTrackInteractiveOverlay built for decimal degrees gives its track layer exactly
 * one column, named by ColumnKey. Its first zoom level labels features from that column, draws
 * points as the bitmap at ..\App_Data\Point.png, and applies these styles through level 20.
 */
using System.Linq;
using ThinkGeo.MapSuite.Core;
using Xunit;

namespace Post11443.Tests
{
    public class ExTrackInteractiveOverlayTests
    {
        [Fact]
        public void LabelsPointsFromColumnKeyWithOneStyleSetUntilLevel20()
        {
            ExTrackInteractiveOverlay overlay = new ExTrackInteractiveOverlay(GeographyUnit.DecimalDegree);
            InMemoryFeatureLayer layer = overlay.TrackShapeLayer;

            // Columns throws unless the layer is open, so the column check sits between Open and
            // Close.
            layer.Open();
            Assert.Equal(new[] { overlay.ColumnKey }, layer.Columns.Select(c => c.ColumnName));
            layer.Close();
            ZoomLevel level = layer.ZoomLevelSet.ZoomLevel01;
            Assert.Equal(overlay.ColumnKey, level.DefaultTextStyle.TextColumnName);
            Assert.Equal(PointType.Bitmap, level.DefaultPointStyle.PointType);
            Assert.Equal("..\\App_Data\\Point.png", level.DefaultPointStyle.Image.PathFilename);
            Assert.Equal(ApplyUntilZoomLevel.Level20, level.ApplyUntilZoomLevel);
        }
    }
}
