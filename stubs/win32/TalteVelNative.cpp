// Stand-in for the native half of the bridge module (TalteVelNative.dll, the C++ code that the
// mixed-mode TalteVel.dll carried): the add-on loader's load-stage log (DotNetAddonLoadStages).
// CreateLoadStages makes a log, LogLoadStage and LogLoadStageError write each stage of loading
// the add-on, and the host asks HasLoadStageErrors whether the add-on failed to load.
//
// The log object is 4 bytes, as in the 32-bit module: here the number of the log in this
// library's table. Each entry goes to the standard error stream as it comes, as the host's
// log would show it: "[TalteVel] stage" or "[TalteVel] stage: error: message (detail)".
#include <stdint.h>
#include <stdio.h>

#include <mutex>
#include <string>
#include <vector>

#define NATIVEAPI extern "C" __attribute__((visibility("default")))

namespace
{
	struct LoadStages
	{
		std::vector<std::string> entries;
		int errors;
		int warnings;
	};

	std::mutex g_lock;
	std::vector<LoadStages> g_logs;

	LoadStages* LogOf(void* self)
	{
		if (self == 0)
			return 0;
		uint32_t number = *(uint32_t*)self;
		return number == 0 || number > g_logs.size() ? 0 : &g_logs[number - 1];
	}

	void Write(void* self, const std::string& entry, int error, int warning)
	{
		std::lock_guard<std::mutex> guard(g_lock);
		LoadStages* log = LogOf(self);
		if (log == 0)
			return;
		log->entries.push_back(entry);
		log->errors += error;
		log->warnings += warning;
		fprintf(stderr, "[TalteVel] %s\n", entry.c_str());
		fflush(stderr);
	}

	std::string Text(const char* text)
	{
		return text == 0 ? std::string() : std::string(text);
	}

	std::string Entry(const char* stage, const char* kind, const char* message, const char* detail)
	{
		std::string entry = Text(stage) + ": " + kind + ": " + Text(message);
		if (detail != 0 && detail[0] != 0)
			entry += " (" + Text(detail) + ")";
		return entry;
	}
}

// The constructor: a new, empty log (the module instance is not needed here).
NATIVEAPI void* CreateLoadStages(void* self, void* instance)
{
	std::lock_guard<std::mutex> guard(g_lock);
	LoadStages log;
	log.errors = 0;
	log.warnings = 0;
	g_logs.push_back(log);
	*(uint32_t*)self = (uint32_t)g_logs.size();
	return self;
}

NATIVEAPI void LogLoadStage(void* self, const char* stage)
{
	Write(self, Text(stage), 0, 0);
}

NATIVEAPI void LogLoadStageDetail(void* self, const char* stage, const char* message, const char* detail)
{
	Write(self, Entry(stage, "detail", message, detail), 0, 0);
}

NATIVEAPI void LogLoadStageWarning(void* self, const char* stage, const char* message, const char* detail)
{
	Write(self, Entry(stage, "warning", message, detail), 0, 1);
}

NATIVEAPI void LogLoadStageError(void* self, const char* stage, const char* message, const char* detail)
{
	Write(self, Entry(stage, "error", message, detail), 1, 0);
}

// True when a stage failed: the add-on was not loaded whole.
NATIVEAPI bool HasLoadStageErrors(void* self)
{
	std::lock_guard<std::mutex> guard(g_lock);
	LoadStages* log = LogOf(self);
	return log != 0 && log->errors > 0;
}
