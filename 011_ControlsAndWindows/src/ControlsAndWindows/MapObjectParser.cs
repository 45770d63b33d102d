/*
 * Converts one map object, given by a map handle and an object handle, into a
 * ZENDALOR.GisMapObject with its name, text, scale range, main contour points, sub-contours and
 * semantics. Point coordinates are read as plane values, converted with mapPlaneToGeo, then turned
 * from radians into degrees. Semantics come from SemanticParser.Parse. Any exception makes the
 * whole result null.
 */
using System;
using System.Collections.Generic;

namespace ControlsAndWindows
{
    /// <summary>
    /// Расшифровщик объектов карты
    /// </summary>
    public static class MapObjectParser
    {
        /// <summary>
        /// Разобрать объект
        /// </summary>
        public static ZENDALOR.GisMapObject Parse(int hmap, int hobj, int listNumber, bool isSubobject)
        {
            var result = new ZENDALOR.GisMapObject();
            try
            {
                result.Name = ControlsAndWindows.MapAccess.netObjectName(hobj);
                // Part 0 is the main contour; its text and point count feed the top-level object.
                result.Text = ControlsAndWindows.MapAccess.netGetText(hobj, 0);
                var pointCount = ControlsAndWindows.MapAccess.mapPointCount(hobj, 0);

                result.TopScale = ControlsAndWindows.MapAccess.mapObjectTopScale(hobj);
                result.BottomScale = ControlsAndWindows.MapAccess.mapObjectBotScale(hobj);

                var polyCount = MapAccess.mapPolyCount(hobj);
                // Part 0 is read below into result.List, so sub-objects cover parts 1 through
                // polyCount-1; with polyCount 1 this loop does not run.
                for (var j = 1; j <= (polyCount - 1); j++)
                {
                    var k = ControlsAndWindows.MapAccess.mapPointCount(hobj, j);

                    var subObject = new ZENDALOR.BaseGisMapObject();
                    subObject.Text = MapAccess.netGetText(hobj, j);

                    // Point indices are 1-based, from 1 to k.
                    for (var l = 1; l <= k; l++)
                    {
                        double x = MapAccess.mapXPlane(hobj, l, j);
                        double y = MapAccess.mapYPlane(hobj, l, j);
                        MapAccess.mapPlaneToGeo(hmap, ref x, ref y);

                        // The geographic values are treated as radians; for example π/4 becomes 45
                        // degrees.
                        x = x * 180 / Math.PI;
                        y = y * 180 / Math.PI;

                        // Each point adds two floats, y first then x, so n points give 2n values.
                        subObject.List.Add((float)y);
                        subObject.List.Add((float)x);
                    }

                    result.SubObjects.Add(subObject);
                }

                for (var j = 1; j <= pointCount; j++)
                {
                    double x = ControlsAndWindows.MapAccess.mapXPlane(hobj, j, 0);
                    double y = ControlsAndWindows.MapAccess.mapYPlane(hobj, j, 0);
                    ControlsAndWindows.MapAccess.mapPlaneToGeo(hmap, ref x, ref y);
                    x = x * 180 / Math.PI;
                    y = y * 180 / Math.PI;

                    result.List.Add((float)y);
                    result.List.Add((float)x);
                }

                var semanticAmount = ControlsAndWindows.MapAccess.mapSemanticAmount(hobj);
                for (int i = 1; i <= semanticAmount; i++)
                {
                    var semantic = SemanticParser.Parse(hobj, i);
                    result.Semantics.Add(semantic);
                }

                // The handle is released only after every read has succeeded; an exception before
                // this line skips it and returns null.
                ControlsAndWindows.MapAccess.mapFreeObject(hobj);

                return result;
            }
            catch (Exception)
            {
                return null;
            }

        }
    }
}
