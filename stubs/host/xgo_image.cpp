// Stand-in for the host program's API (Xgo32.dll, also reached as xgo.dll): the saving of a map's
// view as an image file. The host's renderer is not rebuilt: the active view's client area (800 x
// 600 pixels, see xgo_views.cpp) is drawn plainly on the map's background colour, each visible
// object in its appearance's first colour (points and texts as small squares, lines as polylines,
// polygons as outlines), with libgdiplus (Mono's GDI+ flat API, loaded with dlopen), which also
// writes the file in the format that its extension names (.jpg, .png, .bmp, .gif, .tif).
#include "host_model.h"

#include <ctype.h>
#include <dlfcn.h>
#include <iconv.h>
#include <string.h>
#include <algorithm>

// Exported by the other parts of the host (xgo_views.cpp).
XGOAPI int XgoMapToScreen(int geoMap, GEOPOINT* lpXgoPoint, WINPOINT* lpPoint);
XGOAPI int XgoGetMapClientWindow(int xgoMap);
XGOAPI int host_GetClientRect(long hWnd, WINRECT* rect);

namespace
{
	// The GDI+ records and values that this file uses, in libgdiplus's layout (WCHAR is UTF-16).
	struct GdiplusStartupInput
	{
		unsigned GdiplusVersion;
		void* DebugEventCallback;
		int SuppressBackgroundThread;
		int SuppressExternalCodecs;
	};

	struct GpPoint
	{
		int X, Y;
	};

	struct ImageCodecInfo
	{
		unsigned char Clsid[16];
		unsigned char FormatID[16];
		const char16_t* CodecName;
		const char16_t* DllName;
		const char16_t* FormatDescription;
		const char16_t* FilenameExtension;
		const char16_t* MimeType;
		unsigned Flags, Version, SigCount, SigSize;
		const unsigned char* SigPattern;
		const unsigned char* SigMask;
	};

	enum { GDIP_OK = 0, PIXEL_FORMAT_24BPP_RGB = 0x21808, UNIT_PIXEL = 2, POINT_SIZE = 5 };

	// The GDI+ flat API functions that this file calls.
	struct Gdiplus
	{
		int (*Startup)(unsigned long* token, const GdiplusStartupInput* input, void* output);
		int (*CreateBitmapFromScan0)(int width, int height, int stride, int format, unsigned char* scan0, void** bitmap);
		int (*GetImageGraphicsContext)(void* image, void** graphics);
		int (*GraphicsClear)(void* graphics, unsigned color);
		int (*CreatePen1)(unsigned color, float width, int unit, void** pen);
		int (*DeletePen)(void* pen);
		int (*CreateSolidFill)(unsigned color, void** brush);
		int (*DeleteBrush)(void* brush);
		int (*DrawLinesI)(void* graphics, void* pen, const GpPoint* points, int count);
		int (*DrawPolygonI)(void* graphics, void* pen, const GpPoint* points, int count);
		int (*FillRectangleI)(void* graphics, void* brush, int x, int y, int width, int height);
		int (*DeleteGraphics)(void* graphics);
		int (*GetImageEncodersSize)(unsigned* count, unsigned* size);
		int (*GetImageEncoders)(unsigned count, unsigned size, ImageCodecInfo* encoders);
		int (*SaveImageToFile)(void* image, const char16_t* file, const unsigned char* encoder, const void* parameters);
		int (*DisposeImage)(void* image);
	};

	// libgdiplus, loaded and started on the first call; 0 when it or one of its functions is missing.
	const Gdiplus* LoadGdiplus()
	{
		static Gdiplus gdip;
		static int state = 0;
		if (state == 0)
		{
			void* library = dlopen("libgdiplus.so.0", RTLD_NOW);
			bool ok = library != 0;
#define GDIP_FUNCTION(member, name) ok = ok && (*(void**)&gdip.member = dlsym(library, name)) != 0
			GDIP_FUNCTION(Startup, "GdiplusStartup");
			GDIP_FUNCTION(CreateBitmapFromScan0, "GdipCreateBitmapFromScan0");
			GDIP_FUNCTION(GetImageGraphicsContext, "GdipGetImageGraphicsContext");
			GDIP_FUNCTION(GraphicsClear, "GdipGraphicsClear");
			GDIP_FUNCTION(CreatePen1, "GdipCreatePen1");
			GDIP_FUNCTION(DeletePen, "GdipDeletePen");
			GDIP_FUNCTION(CreateSolidFill, "GdipCreateSolidFill");
			GDIP_FUNCTION(DeleteBrush, "GdipDeleteBrush");
			GDIP_FUNCTION(DrawLinesI, "GdipDrawLinesI");
			GDIP_FUNCTION(DrawPolygonI, "GdipDrawPolygonI");
			GDIP_FUNCTION(FillRectangleI, "GdipFillRectangleI");
			GDIP_FUNCTION(DeleteGraphics, "GdipDeleteGraphics");
			GDIP_FUNCTION(GetImageEncodersSize, "GdipGetImageEncodersSize");
			GDIP_FUNCTION(GetImageEncoders, "GdipGetImageEncoders");
			GDIP_FUNCTION(SaveImageToFile, "GdipSaveImageToFile");
			GDIP_FUNCTION(DisposeImage, "GdipDisposeImage");
#undef GDIP_FUNCTION
			// Started once and never shut down: the runtime's System.Drawing shares the library.
			GdiplusStartupInput input = { 1, 0, 0, 0 };
			unsigned long token = 0;
			state = ok && gdip.Startup(&token, &input, 0) == GDIP_OK ? 1 : -1;
		}
		return state == 1 ? &gdip : 0;
	}

	// A colour of the host (0x00BBGGRR, flags in the high byte) as an opaque GDI+ ARGB.
	unsigned Argb(unsigned colorRef)
	{
		return 0xFF000000u | (colorRef & 0xFF) << 16 | (colorRef & 0xFF00) | (colorRef >> 16 & 0xFF);
	}

	// The encoder whose file extensions ("*.JPG;*.JPEG;...") hold the file's extension.
	bool EncoderFor(const Gdiplus* gdip, const std::string& file, unsigned char clsid[16])
	{
		size_t dot = file.rfind('.');
		if (dot == std::string::npos || file.find('/', dot) != std::string::npos)
			return false;
		std::string wanted = ";*.";
		for (size_t i = dot + 1; i < file.size(); i++)
			wanted += (char)toupper((unsigned char)file[i]);
		wanted += ";";
		unsigned count = 0, size = 0;
		if (gdip->GetImageEncodersSize(&count, &size) != GDIP_OK || size == 0)
			return false;
		std::vector<ImageCodecInfo> buffer(size / sizeof(ImageCodecInfo) + 1);
		if (gdip->GetImageEncoders(count, size, &buffer[0]) != GDIP_OK)
			return false;
		for (unsigned i = 0; i < count; i++)
		{
			std::string extensions = ";";
			for (const char16_t* c = buffer[i].FilenameExtension; c != 0 && *c != 0; c++)
				extensions += (char)*c;
			if ((extensions + ";").find(wanted) != std::string::npos)
			{
				memcpy(clsid, buffer[i].Clsid, 16);
				return true;
			}
		}
		return false;
	}

	// The file name as GDI+ takes it: UTF-16 (the caller's text is UTF-8 here); empty on a fault.
	std::u16string Utf16(const std::string& text)
	{
		std::u16string wide(text.size() + 1, 0);
		iconv_t converter = iconv_open("UTF-16LE", "UTF-8");
		if (converter == (iconv_t)-1)
			return std::u16string();
		char* in = const_cast<char*>(text.c_str());
		char* out = (char*)&wide[0];
		size_t inLeft = text.size(), outLeft = text.size() * 2;
		size_t done = iconv(converter, &in, &inLeft, &out, &outLeft);
		iconv_close(converter);
		if (done == (size_t)-1)
			return std::u16string();
		wide.resize((text.size() * 2 - outLeft) / 2);
		return wide;
	}

	// One object in the view: each part in the view's pixels.
	void DrawObject(const Gdiplus* gdip, void* graphics, int map, const Geometry& geometry, const Appearance& app)
	{
		void* pen = 0;
		void* brush = 0;
		gdip->CreatePen1(Argb(app.colors[0]), app.widths[0] > 0 ? app.widths[0] : 1, UNIT_PIXEL, &pen);
		gdip->CreateSolidFill(Argb(app.colors[0]), &brush);
		for (size_t part = 0; part < geometry.parts.size(); part++)
		{
			std::vector<GpPoint> points;
			for (size_t i = 0; i < geometry.parts[part].size(); i++)
			{
				GEOPOINT mapPoint = { geometry.parts[part][i].x, geometry.parts[part][i].y };
				WINPOINT screen = { 0, 0 };
				XgoMapToScreen(map, &mapPoint, &screen);
				GpPoint point = { screen.x, screen.y };
				points.push_back(point);
			}
			if (geometry.kind == GEOM_LINE && points.size() >= 2)
				gdip->DrawLinesI(graphics, pen, &points[0], (int)points.size());
			else if (geometry.kind == GEOM_POLY && points.size() >= 3)
				gdip->DrawPolygonI(graphics, pen, &points[0], (int)points.size());
			else
				for (size_t i = 0; i < points.size(); i++)
					gdip->FillRectangleI(graphics, brush, points[i].X - POINT_SIZE / 2, points[i].Y - POINT_SIZE / 2, POINT_SIZE, POINT_SIZE);
		}
		gdip->DeletePen(pen);
		gdip->DeleteBrush(brush);
	}
}

// Saves the map's active view as an image file, in the format of the file's extension. The
// stand-in saves the whole client area (the add-on passes no rectangle, iRect 0), in 24 bits for
// every lFlags and colour depth; the file name may use either path separator.
XGOAPI int XgoMap_SaveAsImage(int xgoMap, const char* szFile, int iRect, int lFlags, int iColorDepth)
{
	Map* map = FindMap(xgoMap);
	const Gdiplus* gdip = LoadGdiplus();
	WINRECT area;
	if (map == 0 || szFile == 0 || gdip == 0 || !host_GetClientRect(XgoGetMapClientWindow(xgoMap), &area))
		return 0;
	std::string file = szFile;
	std::replace(file.begin(), file.end(), '\\', '/');
	unsigned char encoder[16];
	std::u16string wideFile = Utf16(file);
	void* bitmap = 0;
	if (wideFile.empty() || !EncoderFor(gdip, file, encoder)
		|| gdip->CreateBitmapFromScan0(area.right - area.left, area.bottom - area.top, 0, PIXEL_FORMAT_24BPP_RGB, 0, &bitmap) != GDIP_OK)
		return 0;
	void* graphics = 0;
	bool ok = gdip->GetImageGraphicsContext(bitmap, &graphics) == GDIP_OK && gdip->GraphicsClear(graphics, Argb(map->background)) == GDIP_OK;
	for (size_t i = 0; ok && i < map->objects.size(); i++)
	{
		Object* object = FindObject(map->objects[i]);
		SubType* sub = object != 0 ? FindSubType(map, object->type, object->subtype) : 0;
		const Appearance* app = sub == 0 ? 0 : object->hasApp ? &object->app : &sub->app;
		if (sub != 0 && sub->visible && app->visible)
			DrawObject(gdip, graphics, xgoMap, object->geometry, *app);
	}
	if (graphics != 0)
		gdip->DeleteGraphics(graphics);
	ok = ok && gdip->SaveImageToFile(bitmap, wideFile.c_str(), encoder, 0) == GDIP_OK;
	gdip->DisposeImage(bitmap);
	return ok;
}
