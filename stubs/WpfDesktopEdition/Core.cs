// A stand-in for the map library: features, shapes, layers and styles, drawing nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ThinkGeo.MapSuite.Core
{
    /// <summary>
    /// The library's GeographyUnit also has units such as Meter and Feet; this stub defines only
    /// DecimalDegree.
    /// </summary>
    public enum GeographyUnit
    {
        DecimalDegree
    }

    public abstract class BaseShape
    {
    }

    public class PointShape : BaseShape
    {
        public PointShape(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
    }

    public class RectangleShape : BaseShape
    {
        public RectangleShape(double upperLeftX, double upperLeftY, double lowerRightX, double lowerRightY)
        {
            UpperLeftPoint = new PointShape(upperLeftX, upperLeftY);
            LowerRightPoint = new PointShape(lowerRightX, lowerRightY);
        }

        public PointShape UpperLeftPoint { get; private set; }
        public PointShape LowerRightPoint { get; private set; }
    }

    public class PolygonShape : BaseShape
    {
        public PolygonShape(IEnumerable<Vertex> vertices)
        {
            Vertices = new List<Vertex>(vertices);
        }

        public List<Vertex> Vertices { get; private set; }
    }

    public struct Vertex
    {
        public Vertex(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
    }

    public class Feature
    {
        public Feature(BaseShape shape)
        {
            Shape = shape;
            ColumnValues = new Dictionary<string, string>();
        }

        public Feature(double x, double y)
            : this(new PointShape(x, y))
        {
        }

        public BaseShape Shape { get; private set; }
        public Dictionary<string, string> ColumnValues { get; private set; }
    }

    /// <summary>
    /// Items kept in the order they were added, each under a key; an item added without one gets a new key of its own.
    /// </summary>
    public class GeoCollection<T> : IEnumerable<T>
    {
        readonly List<string> keys = new List<string>();
        readonly Dictionary<string, T> items = new Dictionary<string, T>();

        public int Count
        {
            get { return keys.Count; }
        }

        public void Add(T item)
        {
            Add(Guid.NewGuid().ToString(), item);
        }

        public void Add(string key, T item)
        {
            items.Add(key, item);
            keys.Add(key);
        }

        public bool Contains(string key)
        {
            return items.ContainsKey(key);
        }

        public bool Remove(string key)
        {
            keys.Remove(key);
            return items.Remove(key);
        }

        public void Clear()
        {
            keys.Clear();
            items.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (string key in keys)
            {
                yield return items[key];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class FeatureSourceColumn
    {
        public FeatureSourceColumn(string columnName)
        {
            ColumnName = columnName;
        }

        public string ColumnName { get; private set; }
    }

    public class InMemoryFeatureLayer
    {
        readonly List<FeatureSourceColumn> columns = new List<FeatureSourceColumn>();
        bool isOpen;

        public InMemoryFeatureLayer()
        {
            InternalFeatures = new GeoCollection<Feature>();
            ZoomLevelSet = new ZoomLevelSet();
        }

        public GeoCollection<Feature> InternalFeatures { get; private set; }
        public ZoomLevelSet ZoomLevelSet { get; set; }

        /// <summary>
        /// The columns can only be reached while the layer is open.
        /// </summary>
        public List<FeatureSourceColumn> Columns
        {
            get
            {
                if (!isOpen)
                {
                    throw new InvalidOperationException("The layer is not open.");
                }
                return columns;
            }
        }

        public void Open()
        {
            isOpen = true;
        }

        public void Close()
        {
            isOpen = false;
        }
    }

    /// <summary>
    /// The library defines every level from Level01 to Level20; this stub keeps only None and
    /// Level20.
    /// </summary>
    public enum ApplyUntilZoomLevel
    {
        None = 0,
        Level20 = 20
    }

    /// <summary>
    /// The library's PointType also has Character; this stub offers only Symbol and Bitmap.
    /// </summary>
    public enum PointType
    {
        Symbol,
        Bitmap
    }

    public class LineStyle
    {
    }

    public class AreaStyle
    {
    }

    public class TextStyle
    {
        public TextStyle(string textColumnName)
        {
            TextColumnName = textColumnName;
        }

        public string TextColumnName { get; private set; }
    }

    public class PointStyle
    {
        public PointType PointType { get; set; }
        public GeoImage Image { get; set; }
    }

    public class GeoImage
    {
        public GeoImage(string pathFilename)
        {
            PathFilename = pathFilename;
        }

        public string PathFilename { get; private set; }
    }

    public static class LineStyles
    {
        public static LineStyle Highway1
        {
            get { return new LineStyle(); }
        }
    }

    public static class AreaStyles
    {
        public static AreaStyle State1
        {
            get { return new AreaStyle(); }
        }
    }

    public static class TextStyles
    {
        public static TextStyle City1(string textColumnName)
        {
            return new TextStyle(textColumnName);
        }
    }

    public class ZoomLevel
    {
        public ZoomLevel()
        {
            DefaultPointStyle = new PointStyle();
        }

        public LineStyle DefaultLineStyle { get; set; }
        public AreaStyle DefaultAreaStyle { get; set; }
        public TextStyle DefaultTextStyle { get; set; }
        public PointStyle DefaultPointStyle { get; set; }
        public ApplyUntilZoomLevel ApplyUntilZoomLevel { get; set; }
    }

    /// <summary>
    /// The library's ZoomLevelSet has ZoomLevel01 through ZoomLevel20; this stub has only
    /// ZoomLevel01.
    /// </summary>
    public class ZoomLevelSet
    {
        public ZoomLevelSet()
        {
            ZoomLevel01 = new ZoomLevel();
        }

        public ZoomLevel ZoomLevel01 { get; private set; }
    }
}
