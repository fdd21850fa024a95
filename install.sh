#!/usr/bin/env bash
# Installs the Debian packages Core Fighter needs to build its content, run and be tried headless.
set -euo pipefail
SUDO=""; [ "$(id -u)" -eq 0 ] || SUDO=sudo
$SUDO apt-get update
$SUDO env DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends \
  libsdl2-2.0-0 xvfb xauth libgl1-mesa-dri \
  libopenal1 libopenal-dev \
  libfreeimage-dev libfreetype-dev fontconfig fonts-dejavu-core \
  matchbox-window-manager imagemagick xdotool xdg-utils
