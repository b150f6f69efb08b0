#!/bin/sh
# Stand-in for the product's setup program, which MPLauncher starts to update ModelProcessor.
# The real installer cannot be had here. This stand-in installs nothing: it writes the arguments
# it got, one per line, to setup-args.txt next to itself and exits 0.
printf '%s\n' "$@" > "$(dirname "$0")/setup-args.txt"
exit 0
