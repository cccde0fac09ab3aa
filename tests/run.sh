#!/usr/bin/env bash
# Builds the launcher and runs each of its jobs under mono.
set -u
cd "$(dirname "$0")/.."
dotnet build src -nologo -v q || exit 1
out=src/bin/Debug/net48
exe=$out/MapEncryptorLauncher.exe
passed=0 failed=0
check() { if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1: got '$2', want '$3'"; fi; }

# Job 2: no script beside the exe, so an error dialog shows; OK closes it and the exit code is 1.
rm -f "$out/Launch-MapEncryptor.cmd"
code=$(xvfb-run -a bash -c "mono '$exe' & pid=\$!
  timeout 30 xdotool search --sync --onlyvisible --name '^OK\$' windowfocus --sync key Return || { kill \$pid; echo no-dialog; }
  wait \$pid; echo \$?")
check "dialog for a missing script" "$code" 1

# Job 1: the script beside the exe starts in the exe's folder, and the exit code is 0.
cp stubs/Launch-MapEncryptor.cmd "$out/"
dir=$(cd "$out" && pwd)
line=$(cd / && timeout 60 mono "$dir/MapEncryptorLauncher.exe"; echo "exit $?")
check "start of the script" "$line" "Launch-MapEncryptor.cmd started in $dir
exit 0"
rm -f "$out/Launch-MapEncryptor.cmd"

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
