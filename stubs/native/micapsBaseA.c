/* Stand-in for micapsBaseA.dll (the host's contouring routine): first version, no lines yet. */
#include <stdlib.h>

float *SanJiao(float *xx, float *yy, float *zz, float *anaVals, int n, int autoAna, float startV, float interval, int lineNum)
{
    float *b = malloc(sizeof(float));
    b[0] = 1;
    return b;
}

void freecPointer(float *p) { free(p); }
