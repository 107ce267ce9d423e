/*
 * A plain holder for one station's location and up to 100 levels of pres, hei, temp, dew, dir and
 * velocity in parallel arrays.
 */
namespace renvofen.micaps3
{
    public class calsazaStationData
    {
        public int stationID;
        public float lon;
        public float lat;
        public float height;
        public int dataLength;
        public float[] pres = new float[100];
        public float[] hei = new float[100];
        public float[] temp = new float[100];
        public float[] dew = new float[100];
        public float[] dir = new float[100];
        public float[] velocity = new float[100];
    }


}
