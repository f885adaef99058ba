// Stand-in for the host program's settings (the profile functions of the GIS desktop host behind
// Xgo32.dll): string, number and boolean parameters by section and variable, as the add-ons keep
// their settings.
//
// The host keeps one settings file for the program: here it is the plain text file xgo_params.ini
// in the folder of this library (libXgo32.so, beside the host's start), read when the host starts
// and written back at each write, so that what an add-on keeps is there the next time the host
// starts, whether a map is open or not.
// Format: "[section]" lines, then "variable=value" lines; in a value a backslash escapes newline
// (\n) and itself (\\).
#include "host_model.h"

#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef std::map<std::string, std::map<std::string, std::string> > Params;

// The settings file in the folder of this library.
static std::string ParamsFile()
{
	Dl_info info;
	std::string library = dladdr((void*)&ParamsFile, &info) != 0 && info.dli_fname != 0 ? info.dli_fname : "";
	size_t slash = library.rfind('/');
	return (slash == std::string::npos ? std::string() : library.substr(0, slash + 1)) + "xgo_params.ini";
}

static std::string EscapeValue(const std::string& text)
{
	std::string out;
	for (size_t i = 0; i < text.size(); i++)
	{
		if (text[i] == '\\')
			out += "\\\\";
		else if (text[i] == '\n')
			out += "\\n";
		else
			out += text[i];
	}
	return out;
}

static std::string UnescapeValue(const std::string& text)
{
	std::string out;
	for (size_t i = 0; i < text.size(); i++)
	{
		if (text[i] == '\\' && i + 1 < text.size())
		{
			i++;
			out += text[i] == 'n' ? '\n' : text[i];
		}
		else
			out += text[i];
	}
	return out;
}

static void ReadParams(const std::string& path, Params& params)
{
	FILE* file = fopen(path.c_str(), "r");
	if (file == 0)
		return;
	std::string section;
	std::string line;
	int c;
	do
	{
		c = fgetc(file);
		if (c != EOF && c != '\n')
		{
			line += (char)c;
			continue;
		}
		if (!line.empty() && line[line.size() - 1] == '\r')
			line.erase(line.size() - 1);
		if (line.size() >= 2 && line[0] == '[' && line[line.size() - 1] == ']')
			section = line.substr(1, line.size() - 2);
		else
		{
			size_t equal = line.find('=');
			if (equal != std::string::npos)
				params[section][line.substr(0, equal)] = UnescapeValue(line.substr(equal + 1));
		}
		line.clear();
	}
	while (c != EOF);
	fclose(file);
}

static bool WriteParams(const std::string& path, const Params& params)
{
	FILE* file = fopen(path.c_str(), "w");
	if (file == 0)
		return false;
	for (Params::const_iterator s = params.begin(); s != params.end(); ++s)
	{
		fprintf(file, "[%s]\n", s->first.c_str());
		for (std::map<std::string, std::string>::const_iterator v = s->second.begin(); v != s->second.end(); ++v)
			fprintf(file, "%s=%s\n", v->first.c_str(), EscapeValue(v->second).c_str());
	}
	return fclose(file) == 0;
}

static Params ReadSettings()
{
	Params params;
	ReadParams(ParamsFile(), params);
	return params;
}

// The settings, read when the host starts.
static Params g_params = ReadSettings();

// Copies the value of szVariable in szSection (szDefault when it is not set) to szValue, the
// caller's 1024-byte buffer; returns the length copied.
XGOAPI int XgoGetStringParam(const char* szSection, const char* szVariable, char* szValue, const char* szDefault)
{
	std::string value = szDefault != 0 ? szDefault : "";
	Params::iterator section = g_params.find(szSection != 0 ? szSection : "");
	if (section != g_params.end())
	{
		std::map<std::string, std::string>::iterator variable = section->second.find(szVariable != 0 ? szVariable : "");
		if (variable != section->second.end())
			value = variable->second;
	}
	return CopyOut(value, szValue, OUT_MAX);
}

// Sets szVariable of szSection to szValue and writes the settings back; returns 0 when the
// settings file cannot be written.
XGOAPI int XgoWriteStringParam(const char* szSection, const char* szVariable, const char* szValue)
{
	g_params[szSection != 0 ? szSection : ""][szVariable != 0 ? szVariable : ""] = szValue != 0 ? szValue : "";
	return WriteParams(ParamsFile(), g_params) ? 1 : 0;
}

// Gives the value of szVariable in szSection as a number (lDefault when it is not set or is not
// a number).
XGOAPI int XgoGetLongParam(const char* szSection, const char* szVariable, int lDefault)
{
	char value[OUT_MAX];
	XgoGetStringParam(szSection, szVariable, value, "");
	char* end;
	long number = strtol(value, &end, 10);
	return value[0] != '\0' && *end == '\0' ? (int)number : lDefault;
}

// Sets szVariable of szSection to the number lValue; returns 0 when it cannot be written.
XGOAPI int XgoWriteLongParam(const char* szSection, const char* szVariable, int lValue)
{
	char value[32];
	snprintf(value, sizeof value, "%d", lValue);
	return XgoWriteStringParam(szSection, szVariable, value);
}

// Gives the value of szVariable in szSection as a boolean (1 or 0; wDefault when it is not set).
XGOAPI int XgoGetBooleanParam(const char* szSection, const char* szVariable, unsigned short wDefault)
{
	return XgoGetLongParam(szSection, szVariable, wDefault) != 0 ? 1 : 0;
}

// Sets szVariable of szSection to the boolean wValue (written 1 or 0).
XGOAPI int XgoWriteBooleanParam(const char* szSection, const char* szVariable, unsigned short wValue)
{
	return XgoWriteLongParam(szSection, szVariable, wValue != 0 ? 1 : 0);
}
