#!/bin/sh
# Writes the Mono configuration under which the test host opens a pseudo-terminal as a serial port
# (the same two mappings as stubs/Instrument/start.sh: set_signal of MonoPosixHelper goes to libc's
# getpid, so SerialPort.Open skips the DTR/RTS ioctls that a pty refuses).
#   usage: mono-pty-config.sh OUT
[ -f /etc/mono/config ] || exit 0
sed -e 's#<dllmap dll="MonoPosixHelper" target="$mono_libdir/libMonoPosixHelper.so" os="!windows" />#<dllmap dll="MonoPosixHelper" os="!windows"><dllentry dll="libc.so.6" name="set_signal" target="getpid"/></dllmap>\n\t&#' \
    -e 's#</configuration>#\t<dllmap dll="user32.dll" os="!windows"><dllentry dll="libc.so.6" name="SetForegroundWindow" target="getpid"/></dllmap>\n&#' \
    /etc/mono/config > "$1"
