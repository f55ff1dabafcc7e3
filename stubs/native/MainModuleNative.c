/*
 * Stand-in for the native side of the mixed-mode module (MFC, ATL, the CRT and the C++/CLI runtime) that
 * Module1 calls through DllImport("MainModuleNative"). Own code, written from Module1's callers; only the
 * functions that are called are here. The program's layouts are 32-bit, so a CString is a 4-byte slot: it
 * holds a handle into this library's table of UTF-16 strings (0 is the empty string). List nodes live in the
 * same table. Built by MainModule/MainModule.csproj with gcc into libMainModuleNative.so.
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

typedef uint16_t wchar16;

/* ---- handle table: strings and list nodes, referred to by 32-bit handles (index + 1) ---- */

static void **g_entries;
static uint32_t g_capacity;
static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static const wchar16 g_empty[1] = { 0 };

static uint32_t handle_new(void *entry)
{
    uint32_t i;
    pthread_mutex_lock(&g_lock);
    for (i = 0; i < g_capacity && g_entries[i] != NULL; i++)
    {
    }
    if (i == g_capacity)
    {
        uint32_t capacity = g_capacity ? g_capacity * 2 : 64;
        void **entries = realloc(g_entries, capacity * sizeof(void *));
        if (entries == NULL)
        {
            pthread_mutex_unlock(&g_lock);
            abort();
        }
        memset(entries + g_capacity, 0, (capacity - g_capacity) * sizeof(void *));
        g_entries = entries;
        g_capacity = capacity;
    }
    g_entries[i] = entry;
    pthread_mutex_unlock(&g_lock);
    return i + 1;
}

static void *handle_get(uint32_t handle)
{
    void *entry = NULL;
    pthread_mutex_lock(&g_lock);
    if (handle != 0 && handle <= g_capacity)
    {
        entry = g_entries[handle - 1];
    }
    pthread_mutex_unlock(&g_lock);
    return entry;
}

static void handle_set(uint32_t handle, void *entry)
{
    pthread_mutex_lock(&g_lock);
    g_entries[handle - 1] = entry;
    pthread_mutex_unlock(&g_lock);
}

static void *handle_free(uint32_t handle)
{
    void *entry = handle_get(handle);
    if (entry != NULL)
    {
        handle_set(handle, NULL);
    }
    return entry;
}

/* ---- CString ---- */

static size_t text_length(const wchar16 *text)
{
    size_t length = 0;
    while (text[length] != 0)
    {
        length++;
    }
    return length;
}

static const wchar16 *string_text(const uint32_t *slot)
{
    const wchar16 *text = handle_get(*slot);
    return text != NULL ? text : g_empty;
}

static wchar16 *text_copy(const wchar16 *text)
{
    size_t bytes = (text_length(text) + 1) * sizeof(wchar16);
    wchar16 *copy = malloc(bytes);
    if (copy == NULL)
    {
        abort();
    }
    memcpy(copy, text, bytes);
    return copy;
}

/* Replaces the slot's text with a copy of text; an empty text leaves the slot empty (0). */
static void string_assign(uint32_t *slot, const wchar16 *text)
{
    wchar16 *copy = text[0] != 0 ? text_copy(text) : NULL;
    free(handle_free(*slot));
    *slot = copy != NULL ? handle_new(copy) : 0;
}

/* CString::CString(LPCWSTR) */
uint32_t *wd(uint32_t *self, const wchar16 *text)
{
    *self = 0;
    string_assign(self, text != NULL ? text : g_empty);
    return self;
}

/* CString::operator=(const CString&) */
uint32_t *CStringAssign(uint32_t *self, const uint32_t *other)
{
    if (self != other && *self != *other)
    {
        string_assign(self, string_text(other));
    }
    return self;
}

/* CSimpleStringT::GetString() */
const wchar16 *CStringGetString(const uint32_t *self)
{
    return string_text(self);
}

/* CSimpleStringT::IsEmpty() */
unsigned char CStringIsEmpty(const uint32_t *self)
{
    return string_text(self)[0] == 0;
}

/* CString::~CString() */
void CStringDestruct(uint32_t *self)
{
    free(handle_free(*self));
    *self = 0;
}

/* CString::Compare(LPCWSTR): ordinal, negative, zero or positive. */
int CStringCompare(const uint32_t *self, const wchar16 *text)
{
    const wchar16 *mine = string_text(self);
    size_t i = 0;
    if (text == NULL)
    {
        text = g_empty;
    }
    while (mine[i] != 0 && mine[i] == text[i])
    {
        i++;
    }
    return (int)mine[i] - (int)text[i];
}

/* CString::LoadString(UINT): no string table ships with the stand-in, so every id is a missing resource:
   FALSE, and the string keeps its text. */
int CStringLoadString(uint32_t *self, unsigned int id)
{
    (void)self;
    (void)id;
    return 0;
}

/* ---- CStringList: vptr +0, head +4, tail +8, count +12, free nodes +16, blocks +20, block size +24 ---- */

struct node
{
    uint32_t next;
    uint32_t prev;
    uint32_t text;
};

/* CStringList::AddTail(const CString&): returns the new node's POSITION. */
void *CStringListAddTail(uint32_t *list, const uint32_t *text)
{
    struct node *item = calloc(1, sizeof(struct node));
    uint32_t handle;
    if (item == NULL)
    {
        abort();
    }
    string_assign(&item->text, string_text(text));
    item->prev = list[2];
    handle = handle_new(item);
    if (list[2] != 0)
    {
        ((struct node *)handle_get(list[2]))->next = handle;
    }
    else
    {
        list[1] = handle;
    }
    list[2] = handle;
    list[3]++;
    return (void *)(uintptr_t)handle;
}

/* CStringList::RemoveAll() */
void CStringListRemoveAll(uint32_t *list)
{
    uint32_t handle = list[1];
    while (handle != 0)
    {
        struct node *item = handle_free(handle);
        if (item == NULL)
        {
            break;
        }
        handle = item->next;
        CStringDestruct(&item->text);
        free(item);
    }
    list[1] = 0;
    list[2] = 0;
    list[3] = 0;
    list[4] = 0;
}

/* ---- CSingleLock: sync object +0, its handle +4, acquired flag +8 ---- */

/* CSingleLock::Unlock(): a held lock is let go; TRUE when the lock is no longer held. The sync object is the
   host's; the stand-in keeps none of its own. */
int SingleLockUnlock(int32_t *self)
{
    if (self[2] != 0)
    {
        self[2] = 0;
    }
    return self[2] == 0;
}

/* ---- memory ---- */

/* operator delete(void*) */
void delete(void *memory)
{
    free(memory);
}

/* operator delete[](void*) */
void DeleteArray(void *memory)
{
    free(memory);
}

/* CPlex::FreeDataChain(): each block's first 4 bytes link to the next block. */
void CPlexFreeDataChain(void *self)
{
    void *block = self;
    while (block != NULL)
    {
        void *next = (void *)(uintptr_t)*(uint32_t *)block;
        free(block);
        block = next;
    }
}

/* ---- MFC module state ---- */

/* The instance handle of this module: opaque to its callers, and 32 bits wide as in the 32-bit program. */
static void *const g_instance = (void *)(uintptr_t)0x10000000u;
static void *g_attached_instance;
static int g_raw_attach_count;

/* AfxThrowInvalidArgException(): never returns. The stand-in raises the runtime's ArgumentException in the
   managed caller; without the runtime it aborts. */
void AfxThrowInvalidArgException(void)
{
    void *(*make)(const char *, const char *) = (void *(*)(const char *, const char *))dlsym(RTLD_DEFAULT, "mono_get_exception_argument");
    void (*raise)(void *) = (void (*)(void *))dlsym(RTLD_DEFAULT, "mono_raise_exception");
    if (make != NULL && raise != NULL)
    {
        raise(make(NULL, "Invalid argument."));
    }
    abort();
}

/* AfxGetModuleState()->m_bDLL: this module is a DLL. */
int AfxIsModuleDll(void)
{
    return 1;
}

void *AfxGetInstanceHandleHelper(void)
{
    return g_instance;
}

/* The DLL's internal DllMain: attach (1) binds the module to its instance, detach (0) releases it; FALSE when the
   detach finds it not attached. Thread notifications succeed. */
int InternalDllMain(void *instance, unsigned int reason, void *reserved)
{
    (void)reserved;
    if (reason == 1)
    {
        g_attached_instance = instance;
        return 1;
    }
    if (reason == 0)
    {
        if (g_attached_instance == NULL || g_attached_instance != instance)
        {
            return 0;
        }
        g_attached_instance = NULL;
        return 1;
    }
    return 1;
}

/* MFC's RawDllMain: each attach (1) is matched by one detach (0); FALSE for a detach without an attach. */
int RawDllMain(void *instance, unsigned int reason, void *reserved)
{
    (void)instance;
    (void)reserved;
    if (reason == 1)
    {
        g_raw_attach_count++;
        return 1;
    }
    if (reason == 0)
    {
        if (g_raw_attach_count == 0)
        {
            return 0;
        }
        g_raw_attach_count--;
        return 1;
    }
    return 1;
}

/* ---- CRT ---- */

/* _cexit(): ends the native run time without leaving the process. The stand-in registers no native exit
   functions, so what remains is flushing the C streams. */
void _cexit(void)
{
    fflush(NULL);
}

/* _amsg_exit(): reports a run-time error by number and ends the process. */
void _amsg_exit(int code)
{
    fprintf(stderr, "runtime error R60%02d\n", code);
    fflush(stderr);
    _exit(255);
}

static uintptr_t g_cookie;

__attribute__((constructor)) static void init_cookie(void)
{
    g_cookie = ((uintptr_t)getpid() << 16) ^ (uintptr_t)time(NULL) ^ (uintptr_t)&g_cookie;
}

static unsigned int cookie_shift(void)
{
    return (unsigned int)(g_cookie % (sizeof(uintptr_t) * 8 - 1)) + 1;
}

/* EncodePointer: XOR with the process cookie, then rotate right by a cookie-derived amount. */
void *_encode_pointer(void *pointer)
{
    uintptr_t value = (uintptr_t)pointer ^ g_cookie;
    unsigned int shift = cookie_shift();
    return (void *)((value >> shift) | (value << (sizeof(uintptr_t) * 8 - shift)));
}

void *_decode_pointer(void *encoded)
{
    uintptr_t value = (uintptr_t)encoded;
    unsigned int shift = cookie_shift();
    value = (value << shift) | (value >> (sizeof(uintptr_t) * 8 - shift));
    return (void *)(value ^ g_cookie);
}

void *_encoded_null(void)
{
    return _encode_pointer(NULL);
}
