/*
 * Loads the map database file from the streaming assets folder into memory and answers rectangle
 * queries over its map_complex and map_pixel tables. The InitializeMapDatabase coroutine reads the
 * file and opens it from a memory stream, and only then sets the static instance and
 * DatabaseDownloaded. Until that happens, both static queries return an empty list instead of
 * reaching the null instance. Each query formats its bounds with invariant culture and turns each
 * row into a WorldMapObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using UnityEngine;

namespace feudals2
{
    public class DatabaseMapHelper : MonoBehaviour
    {
        private SQLiteDB db;

        private static bool DatabaseDownloaded;

        private string log;

        public static int structureVersion = 1;

        public static int version = 1;

        private static DatabaseMapHelper instance;

        void Start()
        {
            PostWorker.ShoodSend = true;
        }

        /// <summary>
        /// Corners may come in any order because min and max are taken. BETWEEN includes both ends,
        /// so objects on the edges are returned.
        /// </summary>
        public static List<WorldMapObject> getMapComplexObjects(float X1, float Y1, float X2, float Y2)
        {
            List<WorldMapObject> list = new List<WorldMapObject>();
            if (!DatabaseDownloaded)
            {
                return list;
            }
            float minX = Math.Min(X1, X2);
            float maxX = Math.Max(X1, X2);
            float minY = Math.Min(Y1, Y2);
            float maxY = Math.Max(Y1, Y2);

            // Unpacks pos into a column and a row. For example, pos 1230045 gives column 45 and
            // row 123, which are tested against the X and Y ranges respectively.
            string s = string.Format(CultureInfo.InvariantCulture, "SELECT _id, pos, object_name, is_hidden, inverted FROM map_complex " +
                                       "WHERE ((pos % 10000) BETWEEN {0} AND {1}) AND ((pos / 10000) BETWEEN {2} AND {3});",
                minX, maxX, minY, maxY);

            Log.d("getMapComplexObjects", "" + s);
            SQLiteQuery qr = new SQLiteQuery(instance.db, s);
            while (qr.Step())
            {
                int _id = qr.GetInteger("_id");
                int pos = qr.GetInteger("pos");
                string object_name = qr.GetString("object_name");
                int is_hidden = qr.GetInteger("is_hidden");
                int inverted = qr.GetInteger("inverted");

                WorldMapObject b = new WorldMapObject(_id, pos, object_name, is_hidden, inverted);
                list.Add(b);
            }
            qr.Release();

            return list;
        }


        /// <summary>
        /// Takes both X values first and then both Y values, unlike getMapComplexObjects, which
        /// takes X1, Y1, X2, Y2.
        /// </summary>
        public static List<WorldMapObject> getMapPixelObjects(float X1, float X2, float Y1, float Y2)
        {
            List<WorldMapObject> list = new List<WorldMapObject>();
            if (!DatabaseDownloaded)
            {
                return list;
            }
            float minX = Math.Min(X1, X2);
            float maxX = Math.Max(X1, X2);
            float minY = Math.Min(Y1, Y2);
            float maxY = Math.Max(Y1, Y2);

            // Invariant culture keeps a '.' decimal separator, so a locale that writes 1.5 as 1,5
            // cannot break the SQL.
            string s = string.Format(CultureInfo.InvariantCulture, "SELECT _id, x, y, image, inverted FROM map_pixel " +
                "WHERE (x BETWEEN {0} AND {1}) AND (y BETWEEN {2} AND {3});", minX, maxX, minY, maxY);

            Log.d("getMapPixelObjects", "" + s);
            SQLiteQuery qr = new SQLiteQuery(instance.db, s);
            while (qr.Step())
            {
                int _id = qr.GetInteger("_id");
                int x = qr.GetInteger("x");
                int y = qr.GetInteger("y");
                string image = qr.GetString("image");
                int inverted = qr.GetInteger("inverted");

                WorldMapObject b = new WorldMapObject(_id, x, y, image, inverted);
                list.Add(b);
            }
            qr.Release();
            return list;
        }

        IEnumerator InitializeMapDatabase()
        {
            Log.w("DatabaseMapHelper", "initializing...");
            db = new SQLiteDB();
            log = "";

            string dbfilename = DatabaseConstants.DB_MAP_NAME;
            byte[] data = null;

            string dbpath = Application.streamingAssetsPath + "/" + dbfilename;


            log += "asset path is: " + dbpath;


            WWW www = new WWW(dbpath);
            // Suspends the coroutine until the file read completes, then takes its bytes.
            yield return www;
            data = www.bytes;
            if (data != null)
            {
                Log.w("DatabaseMapHelper", "opening database in memory stream...");

                try
                {
                    // Copies the bytes into a memory stream so the database is opened from memory
                    // rather than from the asset path.
                    MemoryStream memStream = new MemoryStream();
                    memStream.Write(data, 0, data.Length);
                    db.OpenStream("stream2", memStream);
                    DatabaseDownloaded = true;
                    // instance is set only after OpenStream succeeds. If it throws, the flag and
                    // instance stay unset and queries keep returning empty lists.
                    instance = this;
                    Log.w("DatabaseMapHelper", "Initialized OK");
                    PostWorker.ShoodSend = true;
                }
                catch (Exception e)
                {
                    Log.e("DatabaseMapHelper", "Cant load database from stream assets", e);
                }
            }
            else
            {
                Log.w("DatabaseMapHelper", "Database stream has no data!");
            }
        }
    }
}
