/* Stand-in for micapsBaseA.dll, the host's contouring routine, which IsoLine.cs imports (SanJiao, freecPointer).
 * SanJiao contours values given at n scattered points: it triangulates the points (Delaunay, Bowyer-Watson),
 * and for every value startV + k*interval (k = 0, 1, 2 ...) inside the data's range it follows where the value
 * crosses the triangles, joined into polylines. It returns a malloc'ed buffer:
 *   [0] the number of floats in the buffer (slot 0 included), then per line: point count, value, count x (x, y);
 *   every line has at least 2 points.
 * The callers pass anaVals NULL, autoAna 1 and lineNum 2: the values always come from startV and interval.
 * freecPointer frees the buffer. FJJS2, declared in c_Calsaza.cs but called nowhere, is left out. */
#include <stdlib.h>
#include <math.h>

typedef struct { float *v; int n, cap; } buf_t;

static void put(buf_t *b, float x)
{
    if (b->n == b->cap) {
        b->cap = b->cap ? 2 * b->cap : 256;
        b->v = realloc(b->v, b->cap * sizeof(float));
    }
    b->v[b->n++] = x;
}

typedef struct { int v[3]; double cx, cy, r2; } tri_t;
typedef struct { int a, b; } edge_t;

static tri_t triangle(const double *x, const double *y, int a, int b, int c)
{
    tri_t t = { { a, b, c } };
    double d = 2 * (x[a] * (y[b] - y[c]) + x[b] * (y[c] - y[a]) + x[c] * (y[a] - y[b]));
    double sa = x[a] * x[a] + y[a] * y[a], sb = x[b] * x[b] + y[b] * y[b], sc = x[c] * x[c] + y[c] * y[c];
    t.cx = (sa * (y[b] - y[c]) + sb * (y[c] - y[a]) + sc * (y[a] - y[b])) / d;
    t.cy = (sa * (x[c] - x[b]) + sb * (x[a] - x[c]) + sc * (x[b] - x[a])) / d;
    t.r2 = (x[a] - t.cx) * (x[a] - t.cx) + (y[a] - t.cy) * (y[a] - t.cy);
    return t;
}

/* Bowyer-Watson: the m points, then 3 corners of a large enclosing triangle at x[m..m+2], y[m..m+2].
 * Returns the triangles that use no corner. */
static tri_t *delaunay(double *x, double *y, int m, int *count)
{
    int cap = 2 * m + 16, n = 0, i, j, k, e, ne;
    tri_t *t = malloc(cap * sizeof(tri_t));
    edge_t *edge = malloc((6 * m + 16) * sizeof(edge_t));
    t[n++] = triangle(x, y, m, m + 1, m + 2);
    for (i = 0; i < m; i++) {
        /* the triangles whose circumcircle holds the point go; the outline of the hole they leave is kept */
        ne = 0;
        for (j = 0; j < n; j++) {
            if ((x[i] - t[j].cx) * (x[i] - t[j].cx) + (y[i] - t[j].cy) * (y[i] - t[j].cy) >= t[j].r2) continue;
            for (k = 0; k < 3; k++) {
                int a = t[j].v[k], b = t[j].v[(k + 1) % 3];
                for (e = 0; e < ne; e++)
                    if ((edge[e].a == b && edge[e].b == a) || (edge[e].a == a && edge[e].b == b)) break;
                if (e < ne) edge[e] = edge[--ne];   /* shared by two of them: inside the hole */
                else { edge[ne].a = a; edge[ne].b = b; ne++; }
            }
            t[j--] = t[--n];
        }
        /* the hole is filled with triangles from its outline to the point */
        if (n + ne > cap) {
            cap = 2 * (n + ne);
            t = realloc(t, cap * sizeof(tri_t));
        }
        for (e = 0; e < ne; e++)
            t[n++] = triangle(x, y, edge[e].a, edge[e].b, i);
    }
    for (j = 0; j < n; j++)
        if (t[j].v[0] >= m || t[j].v[1] >= m || t[j].v[2] >= m) t[j--] = t[--n];
    free(edge);
    *count = n;
    return t;
}

/* One piece of a contour inside a triangle. Its ends are keyed by the triangle edge they lie on (i < j),
 * or by the point itself (i == j) when that point's value is the contour value. */
typedef struct { long long key[2]; float x[2], y[2]; int used; } seg_t;

float *SanJiao(float *xx, float *yy, float *zz, float *anaVals, int n, int autoAna, float startV, float interval, int lineNum)
{
    buf_t out = { 0 };
    double *x = malloc((n + 3) * sizeof(double)), *y = malloc((n + 3) * sizeof(double)), *z = malloc((n + 3) * sizeof(double));
    float *px = malloc((n + 3) * sizeof(float)), *py = malloc((n + 3) * sizeof(float));
    double x0 = 0, x1 = 0, y0 = 0, y1 = 0, zmin = 0, zmax = 0, size, v;
    int i, j, k, m = 0, nt = 0, ns, scap = 64;
    tri_t *t = NULL;
    seg_t *seg = malloc(scap * sizeof(seg_t));
    put(&out, 0);

    /* the points, each point once */
    for (i = 0; i < n; i++) {
        for (j = 0; j < m && !(px[j] == xx[i] && py[j] == yy[i]); j++) ;
        if (j < m) continue;
        px[m] = xx[i]; py[m] = yy[i]; z[m] = zz[i];
        if (m == 0) { x0 = x1 = xx[i]; y0 = y1 = yy[i]; zmin = zmax = zz[i]; }
        x0 = fmin(x0, xx[i]); x1 = fmax(x1, xx[i]); y0 = fmin(y0, yy[i]); y1 = fmax(y1, yy[i]);
        zmin = fmin(zmin, zz[i]); zmax = fmax(zmax, zz[i]);
        m++;
    }
    if (m >= 3 && interval > 0) {
        /* Soundings put their points on a grid (the same levels at every station), whose points lie four
         * on a circle; a shift of a millionth of the extent, fixed per point, keeps the triangulation sure. */
        size = fmax(x1 - x0, y1 - y0) + 1;
        for (i = 0; i < m; i++) {
            x[i] = px[i] + size * 1e-6 * ((i * 7919 % 1000) / 500.0 - 1);
            y[i] = py[i] + size * 1e-6 * ((i * 6007 % 997) / 498.5 - 1);
        }
        x[m] = (x0 + x1) / 2 - 100 * size; y[m] = y0 - 100 * size;
        x[m + 1] = (x0 + x1) / 2 + 100 * size; y[m + 1] = y0 - 100 * size;
        x[m + 2] = (x0 + x1) / 2; y[m + 2] = y1 + 100 * size;
        t = delaunay(x, y, m, &nt);
    }

    for (k = (zmin > startV && interval > 0) ? (int)ceil((zmin - startV) / interval) : 0;
         t && (v = startV + (double)k * interval) <= zmax; k++) {
        /* the pieces: in each triangle the value runs from the edge where it is first passed to the other */
        ns = 0;
        for (j = 0; j < nt; j++) {
            int e = 0;
            if (ns == scap) seg = realloc(seg, (scap *= 2) * sizeof(seg_t));
            for (i = 0; i < 3; i++) {
                int a = t[j].v[i], b = t[j].v[(i + 1) % 3], lo, hi;
                if ((z[a] >= v) == (z[b] >= v)) continue;
                lo = z[a] < v ? a : b;
                hi = z[a] < v ? b : a;
                if (z[hi] == v) {
                    seg[ns].key[e] = (long long)hi * m + hi;
                    seg[ns].x[e] = px[hi];
                    seg[ns].y[e] = py[hi];
                } else {
                    double f = (v - z[lo]) / (z[hi] - z[lo]);
                    seg[ns].key[e] = (long long)(a < b ? a : b) * m + (a < b ? b : a);
                    seg[ns].x[e] = (float)(px[lo] + f * (px[hi] - px[lo]));
                    seg[ns].y[e] = (float)(py[lo] + f * (py[hi] - py[lo]));
                }
                e++;
            }
            if (e == 2 && seg[ns].key[0] != seg[ns].key[1]) seg[ns++].used = 0;
        }
        /* the pieces joined into lines: from a piece, on at both ends through the pieces sharing an end */
        for (i = 0; i < ns; i++) {
            int start, pass, count;
            long long end;
            if (seg[i].used) continue;
            seg[i].used = 1;
            put(&out, 0);
            start = out.n - 1;
            put(&out, (float)v);
            put(&out, seg[i].x[0]); put(&out, seg[i].y[0]);
            put(&out, seg[i].x[1]); put(&out, seg[i].y[1]);
            end = seg[i].key[1];
            for (pass = 0; pass < 2; pass++) {
                for (j = 0; j < ns; j++) {
                    int c = seg[j].key[0] == end ? 1 : seg[j].key[1] == end ? 0 : -1;
                    if (seg[j].used || c < 0) continue;
                    seg[j].used = 1;
                    put(&out, seg[j].x[c]); put(&out, seg[j].y[c]);
                    end = seg[j].key[c];
                    j = -1;
                }
                /* turned round, to go on from the first piece's other end */
                count = (out.n - start - 2) / 2;
                for (j = 0; j < count / 2; j++) {
                    float *p = out.v + start + 2 + 2 * j, *q = out.v + start + 2 + 2 * (count - 1 - j), s;
                    s = p[0]; p[0] = q[0]; q[0] = s;
                    s = p[1]; p[1] = q[1]; q[1] = s;
                }
                end = seg[i].key[0];
            }
            out.v[start] = (float)count;
        }
    }

    free(x); free(y); free(z); free(px); free(py); free(t); free(seg);
    out.v[0] = (float)out.n;
    return out.v;
}

void freecPointer(float *p) { free(p); }
