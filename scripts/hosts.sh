#!/usr/bin/env bash
# Sets up the stand-ins for the outside hosts (called by scripts/setup.sh, as root):
# - builds the native stand-ins in stubs/ (libLibOpenCV.so, libMatchdll.so, libkernel32.so, the
#   names Mono probes for LibOpenCV.dll, Matchdll.dll and kernel32.dll; src/BLL.csproj copies them
#   to the output);
# - starts slapd anew on ldap://127.0.0.1:3389/ with stubs/ldap/slapd.conf and stubs/ldap/sggl.ldif;
# - starts aiosmtpd anew on 127.0.0.1:2525 (the port of the App.config's mailSettings), delivering
#   to the maildir /tmp/sggl-hosts/mail, and maps smtp.sggl.test to 127.0.0.1 in /etc/hosts.
set -euo pipefail
cd "$(dirname "$0")/.."
RUN=/tmp/sggl-hosts
mkdir -p "$RUN"

build() {  # build OUT SOURCE COMPILER FLAGS...
  local out=$1 src=$2; shift 2
  [ "$out" -nt "$src" ] || "$@" -O2 -shared -fPIC -o "$out" "$src" ${LIBS:-}
}
build stubs/Matchdll/libMatchdll.so stubs/Matchdll/Matchdll.c gcc
build stubs/kernel32/libkernel32.so stubs/kernel32/kernel32.c gcc
LIBS="-lopencv_face -lopencv_imgcodecs -lopencv_core" \
  build stubs/LibOpenCV/libLibOpenCV.so stubs/LibOpenCV/LibOpenCV.cpp g++ -I/usr/include/opencv4

stop() {  # stop PIDFILE: ends the process this script started before, by its id
  local pid
  pid=$(cat "$1" 2>/dev/null) || return 0
  if kill "$pid" 2>/dev/null; then
    for i in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
  fi
  rm -f "$1"
}

stop "$RUN/slapd.pid"
rm -rf "$RUN/ldap" && mkdir -p "$RUN/ldap"
slapadd -q -f stubs/ldap/slapd.conf -l stubs/ldap/sggl.ldif
slapd -f stubs/ldap/slapd.conf -h ldap://127.0.0.1:3389/
for i in $(seq 50); do
  ldapwhoami -x -H ldap://127.0.0.1:3389/ -D cn=admin,dc=sggl,dc=test -w secret >/dev/null 2>&1 && break
  sleep 0.2
done

stop "$RUN/aiosmtpd.pid"
rm -rf "$RUN/mail" && mkdir -p "$RUN/mail/cur" "$RUN/mail/new" "$RUN/mail/tmp"
setsid /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$RUN/mail" \
  </dev/null >"$RUN/aiosmtpd.log" 2>&1 &
echo $! >"$RUN/aiosmtpd.pid"
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/2525) 2>/dev/null && break; sleep 0.2; done
grep -q '[[:space:]]smtp\.sggl\.test$' /etc/hosts || echo "127.0.0.1 smtp.sggl.test" >>/etc/hosts
