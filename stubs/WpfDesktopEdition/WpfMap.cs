// A stand-in for the map library: the map control and its overlays, drawing nothing.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ThinkGeo.MapSuite.Core;

namespace ThinkGeo.MapSuite.WpfDesktopEdition
{
    /// <summary>
    /// The library's TrackMode also covers Point, Line, Rectangle, Circle and other shapes; this
    /// stub has only None and Polygon, and its overlay reacts to clicks only in Polygon.
    /// </summary>
    public enum TrackMode
    {
        None,
        Polygon
    }

    public class InteractionArguments
    {
        public InteractionArguments(double worldX, double worldY)
        {
            WorldX = worldX;
            WorldY = worldY;
        }

        public double WorldX { get; private set; }
        public double WorldY { get; private set; }
    }

    public class MapMouseMoveInteractiveOverlayEventArgs : EventArgs
    {
        public MapMouseMoveInteractiveOverlayEventArgs(InteractionArguments interactionArguments)
        {
            InteractionArguments = interactionArguments;
        }

        public InteractionArguments InteractionArguments { get; private set; }
    }

    public class MapMouseDoubleClickInteractiveOverlayEventArgs : EventArgs
    {
        public MapMouseDoubleClickInteractiveOverlayEventArgs(InteractionArguments interactionArguments)
        {
            InteractionArguments = interactionArguments;
        }

        public InteractionArguments InteractionArguments { get; private set; }
    }

    public class VertexAddingTrackInteractiveOverlayEventArgs : EventArgs
    {
        public VertexAddingTrackInteractiveOverlayEventArgs(Vertex addingVertex)
        {
            AddingVertex = addingVertex;
        }

        public Vertex AddingVertex { get; private set; }
    }

    public abstract class Overlay
    {
    }

    public class TrackInteractiveOverlay : Overlay
    {
        readonly List<Vertex> trackedVertices = new List<Vertex>();

        public TrackInteractiveOverlay()
        {
            TrackShapeLayer = new InMemoryFeatureLayer();
        }

        public event EventHandler<MapMouseMoveInteractiveOverlayEventArgs> MapMouseMove;
        public event EventHandler<VertexAddingTrackInteractiveOverlayEventArgs> VertexAdding;
        public event EventHandler<MapMouseDoubleClickInteractiveOverlayEventArgs> MapMouseDoubleClick;

        public InMemoryFeatureLayer TrackShapeLayer { get; private set; }
        public TrackMode TrackMode { get; set; }

        internal void MouseMove(double worldX, double worldY)
        {
            MapMouseMove?.Invoke(this, new MapMouseMoveInteractiveOverlayEventArgs(new InteractionArguments(worldX, worldY)));
        }

        internal void MouseClick(double worldX, double worldY)
        {
            if (TrackMode == TrackMode.Polygon)
            {
                Vertex vertex = new Vertex(worldX, worldY);
                VertexAdding?.Invoke(this, new VertexAddingTrackInteractiveOverlayEventArgs(vertex));
                trackedVertices.Add(vertex);
            }
        }

        internal void MouseDoubleClick(double worldX, double worldY)
        {
            if (TrackMode == TrackMode.Polygon)
            {
                TrackShapeLayer.InternalFeatures.Add(new Feature(new PolygonShape(trackedVertices)));
                trackedVertices.Clear();
                MapMouseDoubleClick?.Invoke(this, new MapMouseDoubleClickInteractiveOverlayEventArgs(new InteractionArguments(worldX, worldY)));
            }
        }
    }

    public class EditInteractiveOverlay : Overlay
    {
        public EditInteractiveOverlay()
        {
            EditShapesLayer = new InMemoryFeatureLayer();
        }

        public InMemoryFeatureLayer EditShapesLayer { get; private set; }

        /// <summary>
        /// The control points are the renderer's handles; nothing is drawn here.
        /// </summary>
        public void CalculateAllControlPoints()
        {
        }
    }

    /// <summary>
    /// Turns the mouse on itself into world X and Y over CurrentExtent and hands it to its TrackOverlay.
    /// </summary>
    public class WpfMap : Canvas
    {
        public WpfMap()
        {
            Background = Brushes.White;
            TrackOverlay = new TrackInteractiveOverlay();
            EditOverlay = new EditInteractiveOverlay();
        }

        public GeographyUnit MapUnit { get; set; }
        public RectangleShape CurrentExtent { get; set; }
        public TrackInteractiveOverlay TrackOverlay { get; set; }
        public EditInteractiveOverlay EditOverlay { get; private set; }

        /// <summary>
        /// Nothing is drawn by this stand-in.
        /// </summary>
        public void Refresh(IEnumerable<Overlay> overlays)
        {
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point world = ToWorld(e.GetPosition(this));
            TrackOverlay.MouseMove(world.X, world.Y);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            Point world = ToWorld(e.GetPosition(this));
            if (e.ClickCount == 2)
            {
                TrackOverlay.MouseDoubleClick(world.X, world.Y);
            }
            else
            {
                TrackOverlay.MouseClick(world.X, world.Y);
            }
        }

        Point ToWorld(Point screen)
        {
            PointShape upperLeft = CurrentExtent.UpperLeftPoint;
            PointShape lowerRight = CurrentExtent.LowerRightPoint;
            return new Point(
                upperLeft.X + screen.X / ActualWidth * (lowerRight.X - upperLeft.X),
                upperLeft.Y - screen.Y / ActualHeight * (upperLeft.Y - lowerRight.Y));
        }
    }
}
