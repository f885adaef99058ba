// Stand-in for MFC's synchronisation objects of the 32-bit bridge module (mfc80.dll): CMutex
// (??0CMutex@@QAE@HPBDPAU_SECURITY_ATTRIBUTES@@@Z, ??1CMutex@@UAE@XZ) and CSingleLock
// (??0CSingleLock@@QAE@PAVCSyncObject@@H@Z, ?Lock@CSingleLock@@QAEHK@Z, ??1CSingleLock@@QAE@XZ).
// TalteVel.dll.config maps the mangled names to the plain names exported here.
//
// The objects keep the 32-bit layouts: CMutex (8 bytes) holds at 4 the handle of its mutex, here
// the address (below 4 GB) of a recursive pthread mutex, as a Win32 mutex may be taken again by the
// thread that owns it; CSingleLock (12 bytes) holds the synchronisation object at 0, its handle at
// 4 and the acquired flag at 8.
#include "low_memory.h"

#include <errno.h>
#include <pthread.h>
#include <time.h>

namespace
{
	const uint32_t INFINITE_TIMEOUT = 0xFFFFFFFFu;

	struct MutexObject
	{
		uint32_t vtable;
		uint32_t handle;
	};

	struct SingleLockObject
	{
		uint32_t syncObject;
		uint32_t handle;
		int acquired;
	};
}

// CMutex(BOOL bInitiallyOwn, LPCTSTR lpszName, LPSECURITY_ATTRIBUTES lpsaAttribute): an unnamed
// mutex of this process.
WIN32API void* mfc_mutex_construct(void* self, int initiallyOwn, const char* name, void* attributes)
{
	MutexObject* object = (MutexObject*)self;
	object->vtable = 0;
	object->handle = 0;
	pthread_mutex_t* mutex = (pthread_mutex_t*)LowAlloc(sizeof(pthread_mutex_t));
	if (mutex == 0)
		return self;
	pthread_mutexattr_t attr;
	pthread_mutexattr_init(&attr);
	pthread_mutexattr_settype(&attr, PTHREAD_MUTEX_RECURSIVE);
	pthread_mutex_init(mutex, &attr);
	pthread_mutexattr_destroy(&attr);
	object->handle = ToLow(mutex);
	if (initiallyOwn)
		pthread_mutex_lock(mutex);
	return self;
}

WIN32API void mfc_mutex_destruct(void* self)
{
	MutexObject* object = (MutexObject*)self;
	if (object->handle != 0)
	{
		pthread_mutex_t* mutex = (pthread_mutex_t*)FromLow(object->handle);
		pthread_mutex_destroy(mutex);
		LowFree(mutex);
		object->handle = 0;
	}
}

// Lock(DWORD dwTimeOut): waits for the mutex, at most dwTimeOut milliseconds (INFINITE: without
// limit); TRUE when it is owned.
WIN32API int mfc_single_lock_lock(void* self, uint32_t timeout)
{
	SingleLockObject* lock = (SingleLockObject*)self;
	if (lock->handle == 0)
		return 0;
	if (lock->acquired)
		return 1;
	pthread_mutex_t* mutex = (pthread_mutex_t*)FromLow(lock->handle);
	int error;
	if (timeout == INFINITE_TIMEOUT)
	{
		error = pthread_mutex_lock(mutex);
	}
	else
	{
		struct timespec deadline;
		clock_gettime(CLOCK_REALTIME, &deadline);
		deadline.tv_sec += timeout / 1000;
		deadline.tv_nsec += (long)(timeout % 1000) * 1000000L;
		if (deadline.tv_nsec >= 1000000000L)
		{
			deadline.tv_sec++;
			deadline.tv_nsec -= 1000000000L;
		}
		error = pthread_mutex_timedlock(mutex, &deadline);
	}
	lock->acquired = error == 0;
	return lock->acquired;
}

// CSingleLock(CSyncObject* pObject, BOOL bInitialLock).
WIN32API void* mfc_single_lock_construct(void* self, void* syncObject, int initialLock)
{
	SingleLockObject* lock = (SingleLockObject*)self;
	lock->syncObject = ToLow(syncObject);
	lock->handle = syncObject == 0 ? 0 : ((MutexObject*)syncObject)->handle;
	lock->acquired = 0;
	if (initialLock)
		mfc_single_lock_lock(self, INFINITE_TIMEOUT);
	return self;
}

// The destructor releases the mutex when this lock holds it; a second call finds it released.
WIN32API int mfc_single_lock_destruct(void* self)
{
	SingleLockObject* lock = (SingleLockObject*)self;
	if (lock->acquired && lock->handle != 0)
		pthread_mutex_unlock((pthread_mutex_t*)FromLow(lock->handle));
	lock->acquired = 0;
	return 1;
}
