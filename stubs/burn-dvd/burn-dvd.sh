#!/bin/sh
# Stand-in for burn-dvd.sh, the DVD writer that 011's ArchivesWindow.ExportToDVD starts beside the
# programs with the files to burn. It writes them into ~/DVD, the folder standing for the disc,
# and fails (exit 1), as a writer would, when a file it is given is missing.
mkdir -p "$HOME/DVD" || exit 1
for file in "$@"; do
  cp "$file" "$HOME/DVD/" || exit 1
done
