/*
 * Lets the user draw polygons on a decimal-degree map and label points with their X/Y coordinates,
 * then move the drawn shapes between the track overlay and the edit overlay. Window_Loaded
 * installs an ExTrackInteractiveOverlay and hooks three of its events. Each new vertex or
 * double-click adds a labelled point feature. While polygon tracking is on, the drawMovePoint flag
 * makes mouse moves keep one labelled point keyed "movePoint" under the cursor. The button handler
 * switches modes and hands features from one layer to the other.
 */
using ThinkGeo.MapSuite.WpfDesktopEdition;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ThinkGeo.MapSuite.Core;

namespace Post11443
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The same instance is also reached through wpfMap1.TrackOverlay. It is kept here so its
        /// ColumnKey can be read without a cast.
        /// </summary>
        ExTrackInteractiveOverlay trackOverlay;
        /// <summary>
        /// Set by the polygon button and cleared by the none and edit buttons. Mouse moves only
        /// draw the cursor point while it is true.
        /// </summary>
        bool drawMovePoint = false;
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            wpfMap1.MapUnit = GeographyUnit.DecimalDegree;
            // Arguments are left, top, right and bottom in degrees: x from -135.7 to 113.5 and y
            // from -53.0 to 83.6.
            wpfMap1.CurrentExtent = new RectangleShape(-135.7, 83.6, 113.5, -53.0);

            trackOverlay = new ExTrackInteractiveOverlay(GeographyUnit.DecimalDegree);
            // The overlay is assigned before the handlers are attached, because they are attached
            // through wpfMap1.TrackOverlay.
            wpfMap1.TrackOverlay = trackOverlay;
            wpfMap1.TrackOverlay.MapMouseMove += new EventHandler<MapMouseMoveInteractiveOverlayEventArgs>(TrackOverlay_MapMouseMove);
            wpfMap1.TrackOverlay.VertexAdding += new EventHandler<VertexAddingTrackInteractiveOverlayEventArgs>(TrackOverlay_VertexAdding);
            wpfMap1.TrackOverlay.MapMouseDoubleClick += new EventHandler<MapMouseDoubleClickInteractiveOverlayEventArgs>(TrackOverlay_MapMouseDoubleClick);
        }

        void TrackOverlay_MapMouseMove(object sender, MapMouseMoveInteractiveOverlayEventArgs e)
        {
            if (drawMovePoint)
            {

                // A fixed key keeps at most one cursor point. The first move adds it, and later
                // moves remove it and add it again at the new position.
                if (!wpfMap1.TrackOverlay.TrackShapeLayer.InternalFeatures.Contains("movePoint"))
                {
                    Feature trackFeature = new Feature(new PointShape(e.InteractionArguments.WorldX, e.InteractionArguments.WorldY));
                    // The text is stored in the column that the overlay's text style labels, so a
                    // point at -100.5, 40.2 shows "X:-100.5 Y:40.2".
                    trackFeature.ColumnValues.Add(trackOverlay.ColumnKey, "X:" + e.InteractionArguments.WorldX.ToString() + " Y:" + e.InteractionArguments.WorldY.ToString());
                    wpfMap1.TrackOverlay.TrackShapeLayer.InternalFeatures.Add("movePoint", trackFeature);
                }
                else
                {
                    wpfMap1.TrackOverlay.TrackShapeLayer.InternalFeatures.Remove("movePoint");
                    Feature trackFeature = new Feature(new PointShape(e.InteractionArguments.WorldX, e.InteractionArguments.WorldY));
                    trackFeature.ColumnValues.Add(trackOverlay.ColumnKey, "X:" + e.InteractionArguments.WorldX.ToString() + " Y:" + e.InteractionArguments.WorldY.ToString());
                    wpfMap1.TrackOverlay.TrackShapeLayer.InternalFeatures.Add("movePoint", trackFeature);
                }
            }

        }

        void TrackOverlay_MapMouseDoubleClick(object sender, MapMouseDoubleClickInteractiveOverlayEventArgs e)
        {
            InMemoryFeatureLayer layer = wpfMap1.TrackOverlay.TrackShapeLayer;

            // This point is added without a key, so each double-click adds one more labelled point
            // that stays after the mouse moves.
            Feature trackFeature = new Feature(e.InteractionArguments.WorldX, e.InteractionArguments.WorldY);
            trackFeature.ColumnValues.Add(trackOverlay.ColumnKey, "X:" + e.InteractionArguments.WorldX + " Y:" + e.InteractionArguments.WorldY);

            layer.InternalFeatures.Add(trackFeature);
        }

        void TrackOverlay_VertexAdding(object sender, VertexAddingTrackInteractiveOverlayEventArgs e)
        {
            InMemoryFeatureLayer layer = wpfMap1.TrackOverlay.TrackShapeLayer;

            // Each vertex gets its own labelled point next to the polygon being drawn, so every
            // corner shows its coordinates.
            Feature trackFeature = new Feature(e.AddingVertex.X, e.AddingVertex.Y);
            trackFeature.ColumnValues.Add(trackOverlay.ColumnKey, "X:" + e.AddingVertex.X + " Y:" + e.AddingVertex.Y);

            layer.InternalFeatures.Add(trackFeature);
        }

        private void btnTrack_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                // Handlers are picked by the button's Name. A button with any other name does
                // nothing here.
                switch (btn.Name)
                {
                    case "btnTrackPolygon":
                        drawMovePoint = true;
                        wpfMap1.TrackOverlay.TrackMode = TrackMode.Polygon;
                        break;
                    case "btnTrackNone":
                        {
                            drawMovePoint = false;
                            // Edited features are copied back into the track layer before the edit
                            // layer is cleared. Clearing first would lose them.
                            foreach (Feature f in wpfMap1.EditOverlay.EditShapesLayer.InternalFeatures)
                            {
                                wpfMap1.TrackOverlay.TrackShapeLayer.InternalFeatures.Add(f);

                            }
                            wpfMap1.EditOverlay.EditShapesLayer.InternalFeatures.Clear();
                            if (wpfMap1.TrackOverlay.TrackShapeLayer.InternalFeatures.Count > 0)
                            {
                                // The cursor point is dropped so it does not stay on the map once
                                // tracking stops.
                                wpfMap1.TrackOverlay.TrackShapeLayer.InternalFeatures.Remove("movePoint");
                            }
                            // Both overlays are redrawn because features left one layer and
                            // entered the other.
                            wpfMap1.Refresh(new Overlay[] { wpfMap1.EditOverlay, wpfMap1.TrackOverlay });
                            wpfMap1.TrackOverlay.TrackMode = TrackMode.None;
                            break;
                        }
                    case "btnEdit":
                        {
                            drawMovePoint = false;
                            wpfMap1.TrackOverlay.TrackMode = TrackMode.None;
                            // The live point is dropped so it does not become an editable shape.
                            wpfMap1.TrackOverlay.TrackShapeLayer.InternalFeatures.Remove("movePoint");
                            // Runs after the cursor point is removed, so only drawn shapes and
                            // labelled points move into the edit layer.
                            foreach (Feature f in wpfMap1.TrackOverlay.TrackShapeLayer.InternalFeatures)
                            {
                                wpfMap1.EditOverlay.EditShapesLayer.InternalFeatures.Add(f);
                            }
                            wpfMap1.TrackOverlay.TrackShapeLayer.InternalFeatures.Clear();
                            // Control points are recomputed so the features just moved in get edit
                            // handles before the redraw.
                            wpfMap1.EditOverlay.CalculateAllControlPoints();
                            wpfMap1.Refresh(new Overlay[] { wpfMap1.EditOverlay, wpfMap1.TrackOverlay });
                            break;
                        }
                }


            }
        }
    }

    public partial class ExTrackInteractiveOverlay : TrackInteractiveOverlay
    {
        readonly GeographyUnit _mapUnit;
        /// <summary>
        /// This one name is used both as the data column on each feature and as the field the text
        /// style labels.
        /// </summary>
        public readonly string ColumnKey = "length";

        public ExTrackInteractiveOverlay(GeographyUnit mapUnit)
        {
            _mapUnit = mapUnit;
            // The column is added to the layer's schema between Open and Close of the track shape
            // layer.
            base.TrackShapeLayer.Open();
            base.TrackShapeLayer.Columns.Add(new FeatureSourceColumn(ColumnKey));
            base.TrackShapeLayer.Close();

            base.TrackShapeLayer.ZoomLevelSet = GetZoomLevelSet();
        }

        /// <summary>
        /// Builds one styled level that applies from ZoomLevel01 through Level20. Points are drawn
        /// as a bitmap loaded from a path relative to the working directory, and labels come from
        /// the ColumnKey column.
        /// </summary>
        public ZoomLevelSet GetZoomLevelSet()
        {
            ZoomLevelSet zoomLevelSet1 = new ZoomLevelSet();
            zoomLevelSet1.ZoomLevel01.DefaultLineStyle = LineStyles.Highway1;
            zoomLevelSet1.ZoomLevel01.DefaultAreaStyle = AreaStyles.State1;
            zoomLevelSet1.ZoomLevel01.DefaultTextStyle = TextStyles.City1(ColumnKey);
            zoomLevelSet1.ZoomLevel01.DefaultPointStyle.PointType = PointType.Bitmap;
            zoomLevelSet1.ZoomLevel01.DefaultPointStyle.Image = new GeoImage("..\\App_Data\\Point.png");
            zoomLevelSet1.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;
            return zoomLevelSet1;
        }
    }
}
