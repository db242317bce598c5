/* Stand-in for the board: runs a program under Mono and serves PersistentStorage's internal
   calls. Its media are folders: media/<DeviceID>, and media/USB<ID>.<INTERFACE_INDEX>.<unit>;
   mounting links one into the current folder as <DeviceID> or USB. */
#include <mono/jit/jit.h>
#include <mono/metadata/mono-config.h>
#include <stdio.h>
#include <unistd.h>

#define P "GHIElectronics.NETMF.IO.PersistentStorage::"

static char dir[99][64], *root[99];
static unsigned n;

#define ID(o) *(unsigned *)((char *)o + \
    mono_field_get_offset(mono_class_get_field_from_name(mono_object_get_class(o), "ID")))

static MonoBoolean DetectSDCard(void) { return !access("media/SD", F_OK); }

static void Open(MonoObject *o, MonoString *DeviceID)
{
    root[n] = mono_string_to_utf8(DeviceID);
    sprintf(dir[n], "media/%s", root[n]);
    ID(o) = n++;
}

static void Helper(MonoObject *o, unsigned device, unsigned char index, unsigned char unit)
{
    root[n] = "USB";
    sprintf(dir[n], "media/USB%u.%u.%u", device, index, unit);
    ID(o) = n++;
}

static void Mount(MonoObject *o) { symlink(dir[ID(o)], root[ID(o)]); }
static void Unmount(MonoObject *o) { unlink(root[ID(o)]); }
static void Release(MonoObject *o) {}

int main(int argc, char **argv)
{
    mono_config_parse(NULL);
    MonoDomain *domain = mono_jit_init(argv[1]);
    mono_add_internal_call(P "DetectSDCard", DetectSDCard);
    mono_add_internal_call(P ".ctor", Open);
    mono_add_internal_call(P "PersistentStorage_Helper", Helper);
    mono_add_internal_call(P "MountFileSystem", Mount);
    mono_add_internal_call(P "UnmountFileSystem", Unmount);
    mono_add_internal_call(P "Dispose", Release);
    mono_add_internal_call(P "Finalize", Release);
    return mono_jit_exec(domain, mono_domain_assembly_open(domain, argv[1]), argc - 1, argv + 1);
}
