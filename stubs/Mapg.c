/*
 * Stand-in for Mapg.dll, the native Garmin map compiler that MapGenNative (src/MapGenNative.cs)
 * calls and that cannot be had here. Built as libMapg.so, which Mono loads for
 * DllImport("Mapg.dll"). It keeps the points, polylines and polygons it is given and
 * cg_buildMap writes them into an IMG container: block 0 the header (byte 0 the XOR key,
 * bytes 0x61 and 0x62 the block-size exponents), from 0x600 one directory block per
 * subfile (byte 0 = 1, the 8-character name, the 3-character type at +9, the size at +12),
 * then the subfiles: RGN with the objects' geometry, LBL with their labels and TRE with the
 * bounds, the levels and one index entry per object.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define BLOCK_SIZE 512
#define DIRECTORY_OFFSET 0x600
#define OVERVIEW_LIMIT (1 << 20)
#define IMG_LIMIT (4 << 20)

typedef struct { double X; double Y; } GeoPoint;

typedef struct {
	int kind; /* 1 point, 2 polyline, 3 polygon */
	int type;
	int subtype;
	char *label;
	int count;
	GeoPoint *points;
} MapObject;

static MapObject *objects;
static int objectCount;
static int objectCapacity;
static int initialised;
static char imgPath[4096];
static char description[256];
static char creator[256];
static int mapNumber;
static unsigned char levels[2];
static char lastError[4200];

static void set_error(const char *code, const char *text)
{
	snprintf(lastError, sizeof lastError, "Error %s: %s", code, text);
}

static void copy_text(char *target, size_t size, const char *text)
{
	snprintf(target, size, "%s", text ? text : "");
}

static void clear_objects(void)
{
	for (int i = 0; i < objectCount; i++) {
		free(objects[i].label);
		free(objects[i].points);
	}
	free(objects);
	objects = NULL;
	objectCount = objectCapacity = 0;
}

static int add_object(int kind, int type, int subtype, const char *label, const GeoPoint *points, int count)
{
	if (!initialised) {
		set_error("GX01", "cg_init was not called");
		return 0;
	}
	if (objectCount == objectCapacity) {
		objectCapacity = objectCapacity ? objectCapacity * 2 : 64;
		objects = realloc(objects, sizeof(MapObject) * objectCapacity);
	}
	MapObject *o = &objects[objectCount++];
	o->kind = kind;
	o->type = type;
	o->subtype = subtype;
	o->label = strdup(label ? label : "");
	o->count = count;
	o->points = malloc(sizeof(GeoPoint) * (count ? count : 1));
	memcpy(o->points, points, sizeof(GeoPoint) * count);
	return 1;
}

/* 2^32 map units to 360 degrees, as in the TDB file */
static int32_t map_units(double degrees)
{
	return (int32_t)(uint32_t)(int64_t)(degrees / 360.0 * 4294967296.0);
}

static void put32(unsigned char *p, int32_t v)
{
	p[0] = v & 0xff; p[1] = (v >> 8) & 0xff; p[2] = (v >> 16) & 0xff; p[3] = (v >> 24) & 0xff;
}

static void put16(unsigned char *p, int v)
{
	p[0] = v & 0xff; p[1] = (v >> 8) & 0xff;
}

int cg_setSecurityValue(const char *name, const char *value)
{
	(void)name; (void)value;
	return 1;
}

int cg_init(const char *mapId, int mapBaseId, const char *mapDescription, int maxScale, const unsigned char *mapLevels)
{
	(void)maxScale;
	clear_objects();
	copy_text(imgPath, sizeof imgPath, mapId);
	copy_text(description, sizeof description, mapDescription);
	creator[0] = 0;
	mapNumber = mapBaseId;
	levels[0] = mapLevels ? mapLevels[0] : 24;
	levels[1] = mapLevels ? mapLevels[1] : 24;
	lastError[0] = 0;
	initialised = 1;
	return 1;
}

int cg_done(void)
{
	clear_objects();
	initialised = 0;
	return 1;
}

int cg_setOptional3(int version, const char *text, int position, int length)
{
	(void)version; (void)position; (void)length;
	copy_text(creator, sizeof creator, text);
	return 1;
}

int cg_addPoint(int type, int subtype, int labelPosition, int rotation, const char *label, const GeoPoint *point)
{
	(void)labelPosition; (void)rotation;
	return add_object(1, type, subtype, label, point, 1);
}

int cg_addPolyline(int type, int subtype, int labelPosition, int direction, const char *label, const GeoPoint *points, int count)
{
	(void)labelPosition; (void)direction;
	return add_object(2, type, subtype, label, points, count);
}

int cg_addPolygon(int type, int subtype, int labelPosition, int direction, const char *label, const GeoPoint *points, int count)
{
	(void)labelPosition; (void)direction;
	return add_object(3, type, subtype, label, points, count);
}

static size_t blocks(size_t size)
{
	return (size + BLOCK_SIZE - 1) / BLOCK_SIZE;
}

int cg_buildMap(void)
{
	if (!initialised) {
		set_error("GX01", "cg_init was not called");
		return 0;
	}
	size_t rgnSize = 0, lblSize = 1, treSize = 16 + 2 + 4 + strlen(description) + 1 + strlen(creator) + 1;
	for (int i = 0; i < objectCount; i++) {
		rgnSize += 12 + 8 * (size_t)objects[i].count;
		lblSize += strlen(objects[i].label) + 1;
	}
	size_t indexSize = 12 * (size_t)objectCount;
	treSize += indexSize;
	if (indexSize > OVERVIEW_LIMIT) {
		set_error("GXD3", "the overview section is larger than 1 MB");
		return 0;
	}
	if (rgnSize + lblSize + treSize > IMG_LIMIT) {
		set_error("GXD4", "the map is larger than the 4 MB of the 32 bit index");
		return 0;
	}

	const char *types[3] = { "RGN", "TRE", "LBL" };
	size_t sizes[3] = { rgnSize, treSize, lblSize };
	size_t start = DIRECTORY_OFFSET / BLOCK_SIZE + 3, first[3];
	for (int s = 0; s < 3; s++) {
		first[s] = start;
		start += blocks(sizes[s]);
	}
	size_t total = start * BLOCK_SIZE;
	unsigned char *img = calloc(total, 1);
	memcpy(img + 0x10, "DSKIMG", 6);
	memcpy(img + 0x41, "GARMIN", 6);
	img[0x61] = 9;
	img[0x62] = 0;
	memcpy(img + 0x49, description, strnlen(description, 20));

	char name[9];
	snprintf(name, sizeof name, "%08d", mapNumber);
	for (int s = 0; s < 3; s++) {
		unsigned char *entry = img + DIRECTORY_OFFSET + s * BLOCK_SIZE;
		entry[0] = 1;
		memcpy(entry + 1, name, 8);
		memcpy(entry + 9, types[s], 3);
		put32(entry + 12, (int32_t)sizes[s]);
		put16(entry + 0x20, (int)first[s]);
	}

	/* RGN: kind, subtype, type, label offset, point count, then longitude and latitude of each point */
	unsigned char *rgn = img + first[0] * BLOCK_SIZE;
	unsigned char *tre = img + first[1] * BLOCK_SIZE;
	unsigned char *lbl = img + first[2] * BLOCK_SIZE;
	size_t r = 0, l = 1, t = 0;
	double north = -1000, east = -1000, south = 1000, west = 1000;
	unsigned char *index = tre + treSize - indexSize;
	for (int i = 0; i < objectCount; i++) {
		MapObject *o = &objects[i];
		put32(index + 12 * i, (int32_t)r);
		put16(index + 12 * i + 4, o->kind);
		put16(index + 12 * i + 6, o->type);
		put32(index + 12 * i + 8, o->count);
		rgn[r] = (unsigned char)o->kind;
		rgn[r + 1] = (unsigned char)o->subtype;
		put16(rgn + r + 2, o->type);
		put32(rgn + r + 4, (int32_t)l);
		put32(rgn + r + 8, o->count);
		r += 12;
		for (int p = 0; p < o->count; p++) {
			put32(rgn + r, map_units(o->points[p].X));
			put32(rgn + r + 4, map_units(o->points[p].Y));
			r += 8;
			if (o->points[p].Y > north) north = o->points[p].Y;
			if (o->points[p].Y < south) south = o->points[p].Y;
			if (o->points[p].X > east) east = o->points[p].X;
			if (o->points[p].X < west) west = o->points[p].X;
		}
		strcpy((char *)lbl + l, o->label);
		l += strlen(o->label) + 1;
	}

	/* TRE: north, east, south, west, the two levels, the map number, description, creator */
	if (objectCount == 0)
		north = east = south = west = 0;
	put32(tre, map_units(north));
	put32(tre + 4, map_units(east));
	put32(tre + 8, map_units(south));
	put32(tre + 12, map_units(west));
	tre[16] = levels[0];
	tre[17] = levels[1];
	put32(tre + 18, mapNumber);
	t = 22;
	strcpy((char *)tre + t, description);
	t += strlen(description) + 1;
	strcpy((char *)tre + t, creator);

	FILE *f = fopen(imgPath, "wb");
	if (f == NULL || fwrite(img, 1, total, f) != total) {
		char text[sizeof imgPath + 32];
		snprintf(text, sizeof text, "cannot write %s", imgPath);
		set_error("GX02", text);
		if (f != NULL)
			fclose(f);
		free(img);
		return 0;
	}
	fclose(f);
	free(img);
	return 1;
}

const char *cg_getError(void)
{
	return lastError;
}
