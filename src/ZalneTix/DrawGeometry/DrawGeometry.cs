/*
 * Holds geometry containers for drawing. CLineD keeps either three values A, B, C or two values k
 * and b, depending on which constructor ran. CLines is a non-generic list of System.Drawing.PointF
 * entries that supports adding, inserting, removing and replacing by index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZalneTix.DrawGeometry
{
    public class CLineD
    {
        /// <summary>
        /// The three-value constructor sets A, B and C, and the two-value one sets k and b.
        /// Whichever group a constructor does not set stays at 0.
        /// </summary>
        public float A, B, C;
        public float k, b;
        public float Len;
        private CLines ctl = new CLines();
        public CLineD(float cA, float cB, float cC)
        {
            A = cA;
            B = cB;
            C = cC;

        }
        public CLineD(float K, float B)
        {
            k = K;
            b = B;
        }
        public CLineD(System.Drawing.PointF pA, System.Drawing.PointF pB)
        {

        }
    }

    public class CLines : System.Collections.CollectionBase
    {
        public float Lengh;
        public bool IsColose;
        public void AddPointF(System.Drawing.PointF sPt)
        {
            List.Add(sPt);
        }
        public void RemovePointF(int Index)
        {
            List.RemoveAt(Index);
        }
        public void InsertPointF(int Index, System.Drawing.PointF sPt)
        {
            List.Insert(Index, sPt);
        }
        public void InsertPointFOfLineD(int Index, System.Drawing.PointF sPt)
        {
        }
        public void InsertPointFsOfLineD(int Index, System.Drawing.PointF[] sPt)
        {
        }
        public void ReplacePointF(int Index, System.Drawing.PointF sPt)
        {
            // Removing and then inserting at the same index keeps Count unchanged and puts sPt
            // where the old entry was.
            List.RemoveAt(Index);
            List.Insert(Index, sPt);
        }
        public System.Drawing.PointF this[int Index]
        {
            get
            {
                return (PointF)List[Index];
            }
            set
            {
                List[Index] = value;
            }
        }


        public CLineD this[int Index, int pp]
        {
            get
            {
                // Returns the entry at Index cast to CLineD, and pp plays no part. An entry stored
                // as a PointF makes the cast throw InvalidCastException.
                return (CLineD)List[Index];
            }
            set
            {
                List[Index] = value;
            }
        }

        public void AddLineD(CLineD sLineD)
        {
        }
        public void RemoveLineD(int Index)
        {
        }
        public void InsertLineDOfPointF(int Index, CLineD sLineD)
        {
        }
        public void InsertLineDOfLineD(int Index, CLineD sLineD)
        {
        }
        public void ReplaceLineD(int Index, System.Drawing.PointF sPt)
        {
        }
        public void FindOfPointF(int Index)
        {
        }
        public void FindOfLineD(int Index)
        {
        }
    }

    public class CPolygon
    {
        public CPolygon()
        {

        }
    }

}
