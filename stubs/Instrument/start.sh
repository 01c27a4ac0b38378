#!/bin/sh
# Starts the instrument stand-ins (stand-ins for an old-generation and a new-generation measuring
# instrument on serial lines), each on its own pseudo-terminal pair made with socat:
#   old generation (MI 3102BT, text commands):  the program opens /dev/ttyUSB9
#   new generation (MI 3152, text + IPP):       the program opens /dev/ttyUSB8
# (Mono's SerialPort.GetPortNames lists /dev/ttyUSB*, so the ports appear in the program's port list.)
# It also writes mono-pty.config, Mono's configuration with two lines added: set_signal of
# MonoPosixHelper is mapped to libc's getpid, so SerialPort.Open skips the DTR/RTS ioctls that a pty
# refuses (the call then reports success), and user32's SetForegroundWindow (called before the
# firmware flasher starts) likewise. Start the program with MONO_CONFIG pointing at that file.
#   usage: start.sh [STATE_DIR]     (STATE_DIR keeps the instruments' memory; default /tmp/instrument-standin)
#   environment: OLD_PORT, NEW_PORT (the program's ends), OLD_PROFILE, NEW_PROFILE, and OLD_ARGS, NEW_ARGS (more
#   options of instrument.py, e.g. OLD_ARGS="--line-crc --bad-crc-once" for a record that fails its CRC once)
#   stop:  kill the process ids written to STATE_DIR/*.pid
here=$(cd "$(dirname "$0")" && pwd)
state=${1:-/tmp/instrument-standin}
old_link=${OLD_PORT:-/dev/ttyUSB9}
new_link=${NEW_PORT:-/dev/ttyUSB8}
mkdir -p "$state"

sed -e 's#<dllmap dll="MonoPosixHelper" target="$mono_libdir/libMonoPosixHelper.so" os="!windows" />#<dllmap dll="MonoPosixHelper" os="!windows"><dllentry dll="libc.so.6" name="set_signal" target="getpid"/></dllmap>\n\t&#' \
    -e 's#</configuration>#\t<dllmap dll="user32.dll" os="!windows"><dllentry dll="libc.so.6" name="SetForegroundWindow" target="getpid"/></dllmap>\n&#' \
    /etc/mono/config > "$state/mono-pty.config"

start_pair() { # name pc-link
    socat pty,raw,echo=0,link="$2" pty,raw,echo=0,link="$state/$1.pty" >"$state/socat-$1.log" 2>&1 &
    echo $! >"$state/socat-$1.pid"
    i=0; while [ ! -e "$state/$1.pty" ] && [ $i -lt 50 ]; do sleep 0.1; i=$((i+1)); done
}

start_pair old "$old_link"
python3 "$here/instrument.py" --port "$state/old.pty" --generation old --state "$state/old.json" \
    ${OLD_PROFILE:+--profile "$OLD_PROFILE"} $OLD_ARGS >"$state/instrument-old.log" 2>&1 &
echo $! >"$state/instrument-old.pid"

start_pair new "$new_link"
python3 "$here/instrument.py" --port "$state/new.pty" --generation new --state "$state/new.json" \
    ${NEW_PROFILE:+--profile "$NEW_PROFILE"} $NEW_ARGS >"$state/instrument-new.log" 2>&1 &
echo $! >"$state/instrument-new.pid"

echo "instrument stand-ins: old generation on $old_link, new generation on $new_link"
echo "start the program with: MONO_CONFIG=$state/mono-pty.config"
