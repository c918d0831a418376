/*
 * Stand-in for Windows' ole32, for running velviNor under Mono on Linux (built into
 * stubs/bin/libole32.so). It keeps the class factories that CoRegisterClassObject is given and
 * lets CoCreateInstance find them by CLSID. It also wraps a connection point in a small native
 * forwarding object, as a COM proxy would, so that Mono sees a foreign pointer and makes an RCW.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct Unknown { void **vtbl; } Unknown;
typedef HRESULT (*QueryInterfaceFn)(Unknown *, const GUID *, void **);
typedef uint32_t (*ReleaseFn)(Unknown *);
typedef HRESULT (*CreateInstanceFn)(Unknown *, Unknown *, const GUID *, void **);

#define S_OK 0
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_OUTOFMEMORY ((HRESULT)0x8007000E)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

static const GUID IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IClassFactory = { 0x00000001, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IConnectionPoint = { 0xB196B286, 0xBAB4, 0x101A, { 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 } };

#define MAX_CLASSES 16
static struct { GUID clsid; Unknown *factory; } classes[MAX_CLASSES];
static int class_count;

HRESULT CoRegisterClassObject(const GUID *clsid, Unknown *unknown, uint32_t context, uint32_t flags, uint32_t *cookie)
{
    Unknown *factory = NULL;
    HRESULT hr;
    (void)context; (void)flags;
    if (class_count == MAX_CLASSES)
        return E_OUTOFMEMORY;
    hr = ((QueryInterfaceFn)unknown->vtbl[0])(unknown, &IID_IClassFactory, (void **)&factory);
    if (hr != S_OK)
        return hr;
    classes[class_count].clsid = *clsid;
    classes[class_count].factory = factory;
    *cookie = (uint32_t)++class_count;
    return S_OK;
}

HRESULT CoCreateInstance(const GUID *clsid, Unknown *outer, uint32_t context, const GUID *iid, void **result)
{
    int i;
    (void)context;
    *result = NULL;
    for (i = 0; i < class_count; i++)
        if (memcmp(&classes[i].clsid, clsid, sizeof(GUID)) == 0)
            return ((CreateInstanceFn)classes[i].factory->vtbl[3])(classes[i].factory, outer, iid, result);
    return REGDB_E_CLASSNOTREG;
}

/* The forwarding object: IUnknown of its own, the five IConnectionPoint slots passed on. */
typedef struct Forwarder { void **vtbl; int32_t refs; Unknown *inner; } Forwarder;

#define INNER(self, slot) (((Forwarder *)(self))->inner->vtbl[slot])

static uint32_t forwarder_add_ref(Forwarder *self)
{
    return (uint32_t)__sync_add_and_fetch(&self->refs, 1);
}

static HRESULT forwarder_query_interface(Forwarder *self, const GUID *iid, void **result)
{
    if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) != 0 && memcmp(iid, &IID_IConnectionPoint, sizeof(GUID)) != 0) {
        *result = NULL;
        return E_NOINTERFACE;
    }
    forwarder_add_ref(self);
    *result = self;
    return S_OK;
}

static uint32_t forwarder_release(Forwarder *self)
{
    int32_t refs = __sync_sub_and_fetch(&self->refs, 1);
    if (refs == 0) {
        ((ReleaseFn)self->inner->vtbl[2])(self->inner);
        free(self);
    }
    return (uint32_t)refs;
}

static HRESULT get_connection_interface(Forwarder *self, GUID *iid)
{
    return ((HRESULT (*)(Unknown *, GUID *))INNER(self, 3))(self->inner, iid);
}

static HRESULT get_connection_point_container(Forwarder *self, void **container)
{
    return ((HRESULT (*)(Unknown *, void **))INNER(self, 4))(self->inner, container);
}

static HRESULT advise(Forwarder *self, Unknown *sink, uint32_t *cookie)
{
    return ((HRESULT (*)(Unknown *, Unknown *, uint32_t *))INNER(self, 5))(self->inner, sink, cookie);
}

static HRESULT unadvise(Forwarder *self, uint32_t cookie)
{
    return ((HRESULT (*)(Unknown *, uint32_t))INNER(self, 6))(self->inner, cookie);
}

static HRESULT enum_connections(Forwarder *self, void **connections)
{
    return ((HRESULT (*)(Unknown *, void **))INNER(self, 7))(self->inner, connections);
}

static void *forwarder_vtbl[] = {
    (void *)forwarder_query_interface, (void *)forwarder_add_ref, (void *)forwarder_release,
    (void *)get_connection_interface, (void *)get_connection_point_container,
    (void *)advise, (void *)unadvise, (void *)enum_connections,
};

/* Takes over one reference to inner; the forwarder starts with one reference of its own. */
Forwarder *WrapConnectionPoint(Unknown *inner)
{
    Forwarder *self = malloc(sizeof(Forwarder));
    if (self == NULL)
        return NULL;
    self->vtbl = forwarder_vtbl;
    self->refs = 1;
    self->inner = inner;
    return self;
}
