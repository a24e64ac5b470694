/*
 * STAND-IN for the native AudioFingerprint.dll, the vendor's audio fingerprint comparison that
 * 027 (ResultComparison, CompareScheduler.cs FingerprintCompareWrapper) calls through DllImport;
 * the library cannot be had. This plain stand-in does no fingerprint analysis: it compares the two
 * fingerprint files byte for byte and answers 0 when their contents are the same, 1 when they
 * differ and -1 when one cannot be read. ssimLimit and maxDistance, the real comparison's
 * tolerances, are not used. Mono passes the paths (LPWStr) as UTF-16; they are turned into UTF-8
 * for fopen. Built by build.sh into bin/libAudioFingerprint.so, which Mono loads for the name
 * "AudioFingerprint.dll".
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* UTF-16 (with surrogate pairs) to a new UTF-8 string; the caller frees it. */
static char *utf16_to_utf8(const uint16_t *text)
{
    size_t length = 0;
    while (text[length] != 0)
    {
        length++;
    }

    char *result = malloc(length * 3 + 1);
    char *out = result;
    for (size_t i = 0; i < length; i++)
    {
        uint32_t c = text[i];
        if (c >= 0xD800 && c <= 0xDBFF && text[i + 1] >= 0xDC00 && text[i + 1] <= 0xDFFF)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        }

        if (c < 0x80)
        {
            *out++ = (char)c;
        }
        else if (c < 0x800)
        {
            *out++ = (char)(0xC0 | (c >> 6));
            *out++ = (char)(0x80 | (c & 0x3F));
        }
        else if (c < 0x10000)
        {
            *out++ = (char)(0xE0 | (c >> 12));
            *out++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *out++ = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            *out++ = (char)(0xF0 | (c >> 18));
            *out++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *out++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *out++ = (char)(0x80 | (c & 0x3F));
        }
    }

    *out = 0;
    return result;
}

/* 0 when the test and reference fingerprint files hold the same bytes, 1 when not, -1 when one
   cannot be opened. */
int CompareAudioFingerprints(const uint16_t *testPath, const uint16_t *refPath, double ssimLimit, int64_t maxDistance)
{
    char *testName = utf16_to_utf8(testPath);
    char *refName = utf16_to_utf8(refPath);
    FILE *test = fopen(testName, "rb");
    FILE *ref = fopen(refName, "rb");
    int result = -1;
    if (test != NULL && ref != NULL)
    {
        int a, b;
        do
        {
            a = fgetc(test);
            b = fgetc(ref);
        }
        while (a == b && a != EOF);
        result = a == b ? 0 : 1;
    }

    if (test != NULL)
    {
        fclose(test);
    }

    if (ref != NULL)
    {
        fclose(ref);
    }

    free(testName);
    free(refName);
    return result;
}
