#!/usr/bin/env bash
# Stand-in for the 32-bit .NET Framework runtime the bridge needs (the SDK is x86-only and the
# bridge's preflight refuses a 64-bit process): makes, once, a Debian i386 root holding a 32-bit
# Mono, and a launcher for it. Output goes to stubs/.runtime32/ (git-ignored):
#   root/          the i386 root (debootstrap --variant=minbase), with mono-runtime, mono-devel
#                  (the netstandard facades) and the native libraries the bridge loads
#   bin/mono       a copy of the root's mono-sgen, its ELF interpreter and rpath patched into the root
#   lib/, etc/     links into the root, so that bin/mono finds its assemblies and config beside it
# The package mirror and suite are taken from this machine's own apt sources.
# Needs root (debootstrap). About 1-2 min and 530 MB on an x86 machine. On an Arm machine it
# installs qemu-user-static, whose binfmt handler runs the i386 root's programs. Run it again to redo a
# root that was interrupted; stubs/runtime32/mono32 runs it by itself when the root is missing.
set -euo pipefail

here=$(cd "$(dirname "$0")" && pwd)
dest=${RUNTIME32_DIR:-$here/../.runtime32}
mkdir -p "$dest"
dest=$(cd "$dest" && pwd)
root=$dest/root

# The launcher: mono-sgen copied to bin/mono, loading its libraries from the root only. Mono finds
# its assemblies (lib/mono) and config (etc/mono) from the folder above bin/, so lib/ and etc/ link
# into the root. DT_RPATH (not RUNPATH) so that the root's paths serve every library loaded after.
make_launcher() {
  mkdir -p "$dest/bin"
  ln -sfn "$root/usr/lib" "$dest/lib"
  ln -sfn "$root/etc" "$dest/etc"
  cp "$root/usr/bin/mono-sgen" "$dest/bin/mono"
  local libs="$root/usr/lib/i386-linux-gnu:$root/lib/i386-linux-gnu:$root/usr/lib:$root/usr/lib/mono/lib"
  patchelf --set-interpreter "$root/lib/ld-linux.so.2" --force-rpath --set-rpath "$libs" "$dest/bin/mono"
}

if [ -f "$dest/.complete" ] && [ -x "$dest/bin/mono" ]; then
  # A work tree moved since: the launcher's absolute paths follow the root.
  if [ "$(patchelf --print-interpreter "$dest/bin/mono" 2>/dev/null)" != "$root/lib/ld-linux.so.2" ]; then
    make_launcher
    echo "32-bit runtime relinked to $root"
  fi
  exit 0
fi

host_arch=$(dpkg --print-architecture)
tools="debootstrap patchelf"
case "$host_arch" in amd64|i386) ;; *) tools="$tools qemu-user-static binfmt-support" ;; esac
missing=""
for t in $tools; do dpkg -s "$t" >/dev/null 2>&1 || missing="$missing $t"; done
if [ -n "$missing" ]; then
  echo "installing$missing"
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi

# The suite this machine runs, and the mirror its apt sources use for it.
. /etc/os-release
suite=${VERSION_CODENAME:?no VERSION_CODENAME in /etc/os-release}
mirror=""
for f in /etc/apt/sources.list.d/*.sources; do
  [ -f "$f" ] || continue
  # deb822 stanzas: take the URIs of the first "deb" stanza whose Suites list the plain suite.
  mirror=$(awk -v suite="$suite" '
    function flush() { if (types ~ /(^| )deb( |$)/ && (" " suites " ") ~ (" " suite " ") && uris != "" && found == "") { split(uris, u, " "); found = u[1] } types = suites = uris = "" }
    /^[ \t]*$/ { flush(); next }
    /^Types:/  { sub(/^Types:[ \t]*/, "");  types = $0 }
    /^Suites:/ { sub(/^Suites:[ \t]*/, ""); suites = $0 }
    /^URIs:/   { sub(/^URIs:[ \t]*/, "");   uris = $0 }
    END { flush(); print found }' "$f")
  [ -n "$mirror" ] && break
done
if [ -z "$mirror" ]; then
  for f in /etc/apt/sources.list /etc/apt/sources.list.d/*.list; do
    [ -f "$f" ] || continue
    mirror=$(awk -v suite="$suite" '
      $1 == "deb" { i = 2; if ($i ~ /^\[/) { while ($i !~ /\]$/) i++; i++ } if ($(i+1) == suite) { print $i; exit } }' "$f")
    [ -n "$mirror" ] && break
  done
fi
[ -n "$mirror" ] || { echo "no apt source for suite $suite found on this machine" >&2; exit 1; }

echo "making the i386 root in $root from the $suite suite of this machine's apt mirror"
rm -rf "$root"
debootstrap --variant=minbase --arch=i386 \
  --include=mono-runtime,mono-devel,libsqlite3-0,ca-certificates-mono \
  "$suite" "$root" "$mirror"
rm -f "$root"/var/cache/apt/archives/*.deb

make_launcher

touch "$dest/.complete"
echo "32-bit runtime made: $dest/bin/mono"
