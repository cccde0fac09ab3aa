#!/usr/bin/env bash
# Builds the launcher and runs each of its jobs under mono.
set -u
cd "$(dirname "$0")/.."
dotnet build src -nologo -v q || exit 1
dir=$(cd src/bin/Debug/net48 && pwd)
exe=$dir/MapEncryptorLauncher.exe
passed=0 failed=0
check() { if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1: got '$2', want '$3'"; fi; }

# No script beside the exe, so an error dialog shows; OK closes it and the exit code is 1.
rm -f "$dir/Launch-MapEncryptor.cmd"
code=$(xvfb-run -a bash -c "mono '$exe' & pid=\$!
  timeout 30 xdotool search --sync --onlyvisible --name '^OK\$' windowfocus --sync key Return || { kill \$pid; echo no-dialog; }
  wait \$pid; echo \$?")
check "dialog for a missing script" "$code" 1

# The script beside the exe starts in the exe's folder, and the exit code is 0.
cp stubs/Launch-MapEncryptor.cmd "$dir/"
line=$(cd / && timeout 60 mono "$exe"; echo "exit $?")
check "start of the script" "$line" "Launch-MapEncryptor.cmd started in $dir
exit 0"
rm -f "$dir/Launch-MapEncryptor.cmd"

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
