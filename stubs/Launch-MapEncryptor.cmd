#!/bin/sh
# Stand-in for the map encryptor's launch script, which is not part of this project:
# it prints the folder it was started in.
echo "Launch-MapEncryptor.cmd started in $PWD"
